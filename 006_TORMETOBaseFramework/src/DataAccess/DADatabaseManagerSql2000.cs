/*
 * Runs SQL Server 2000 administration tasks for the database manager. It reads system tables in
 * master (sysdatabases, syslogins) and in the current database (sysindexes, sysobjects, sysfiles).
 * It changes logins, users and owners through the classic system stored procedures. Most methods
 * create a new Database and run one query or procedure; procedures that change state carry a
 * return-value parameter first and hand back its code, 0 meaning success. Names spliced into SQL
 * text go through EscapeLiteral for quoted literals and EscapeIdentifier for bracketed
 * identifiers, while several lookups pass names as parameters through WhereQueryBuilder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DbCommand;

namespace TORMETO.BaseFramework.DataAccess
{
	#region SQL Server 2000用データベース管理

	/// <summary>
	/// SQL Server 2000用データベース管理クラス
	/// </summary>
	[ExceptionContext("データベース", "DADBM000900", ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DADatabaseManagerSql2000 : DADatabaseManager
	{
		#region 照合順序

		/// <summary>
		/// 言語依存照合順序を取得します。
		/// </summary>
		public override string JapaneseDictionaryCollationName
		{
			// Japanese collation that is case-insensitive (CI) and accent-sensitive (AS), for text
			// that should compare and sort by language rules.
			get { return "Japanese_CI_AS"; }
		}

		/// <summary>
		/// データ型に対応する照合順序を取得します。
		/// </summary>
		public override string BinaryCollationName
		{
			// Japanese binary collation: values compare and sort by their stored codes, so upper
			// and lower case differ.
			get { return "Japanese_BIN"; }
		}

		#endregion

		#region データベース管理関連

		/// <summary>
		/// 既定のデータ保存先を取得します。
		/// </summary>
		/// <returns>データ保存先フォルダのフルパス</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public override string GetDefaultDataFolderPath()
		{
			Database db = new Database();
			// The master database's own row in sysdatabases holds the full path of master's data
			// file, and that file's folder is taken as the default data folder.
			string masterFilePath = (string) db.ExecuteScalar("SELECT filename FROM [master].[dbo].[sysdatabases] WHERE name = 'master'");

			// A missing row or an empty path returns null instead of being passed on to
			// GetDirectoryName.
			if (string.IsNullOrEmpty(masterFilePath))
			{
				return null;
			}

			// For example D:\SQL\Data\master.mdf yields D:\SQL\Data.
			return System.IO.Path.GetDirectoryName(masterFilePath);
		}

		/// <summary>
		/// データベースファイルのパスを取得します。
		/// </summary>
		/// <param name="databaseName">データベースの名前</param>
		/// <returns>データベースファイルのフルパス</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public override string GetDataFilePath(string databaseName)
		{
			StringBuilder commandString = new StringBuilder();
			WhereQueryBuilder builder = new WhereQueryBuilder(commandString);
			commandString.Append("SELECT filename FROM [master].[dbo].[sysdatabases]");

			// The database name is matched through a parameter of up to 128 characters rather than
			// spliced into the text.
			builder.AppendString("name", databaseName, 128);

			Database db = new Database();
			object filePath = null;
			filePath = db.ExecuteScalar(commandString.ToString(), builder.GetParameterArray());

			// No matching database, or a DBNull value, is reported as null.
			if (filePath == null || filePath == DBNull.Value)
			{
				return null;
			}

			return (string) filePath;
		}

		/// <summary>
		/// 自動終了オプションを設定します。
		/// </summary>
		/// <param name="database">対象データベース</param>
		/// <param name="enabled">true=自動終了する、false=自動終了しない</param>
		/// <returns>変更なし = 0, 変更あり = 1, 取得失敗 = -1</returns>
		[MethodException(ExceptionVerbType.Execute, Subject = "自動終了オプションの設定")]
		[TransactionSupport(TransactionMode.Supported)]
		public override int EnableAutoClose(string database, bool enabled)
		{
			Database db = new Database();
			int result = -1;
			// DATABASEPROPERTYEX takes the name as a string literal, so quotes are doubled; for a
			// database that does not exist it yields NULL, which leaves the result at -1.
			object objValue = db.ExecuteScalar(string.Format("SELECT DATABASEPROPERTYEX('{0}', 'IsAutoClose')", EscapeLiteral(database)));
			if (objValue != null && objValue != DBNull.Value)
			{
				// IsAutoClose comes back as an int, 1 when AUTO_CLOSE is on.
				bool isAutoClosed = (int) objValue == 1;
				result = 0;

				// Only a differing setting is altered. Example: property 1 and enabled false runs
				// SET AUTO_CLOSE OFF and returns 1, while property 0 and enabled false returns 0
				// without any command.
				if (isAutoClosed != enabled)
				{
					db.ExecuteCommand(string.Format("ALTER DATABASE [{0}] SET AUTO_CLOSE {1}", EscapeIdentifier(database), enabled ? "ON" : "OFF"));
					result = 1;
				}
			}
			return result;
		}

		/// <summary>
		/// データベースの一覧を取得します。
		/// </summary>
		/// <returns>データベースのコレクション</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public override List<string> SelectDatabases()
		{
			List<string> list = new List<string>();
			StringBuilder commandString = new StringBuilder();

			// The four system databases are excluded, so only user databases are listed, in the
			// order the server returns them.
			commandString.Append("SELECT [name] FROM [master].[dbo].[sysdatabases] WHERE [name] NOT IN ('master', 'tempdb', 'model', 'msdb')");

			using (IDataReader reader = (new Database()).ExecuteReader(commandString.ToString(), CommandBehavior.Default))
			{
				while (reader.Read())
				{
					list.Add(reader.GetString(0));
				}
			}

			return list;
		}

		/// <summary>
		/// データベースの件数を取得します。
		/// </summary>
		/// <param name="databaseName">データベースの名前</param>
		/// <returns>データベースの件数</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public override int SelectDatabaseCount(string databaseName)
		{
			StringBuilder commandString = new StringBuilder();
			WhereQueryBuilder builder = new WhereQueryBuilder(commandString);
			commandString.Append("SELECT COUNT(*) FROM [master].[dbo].[sysdatabases]");

			builder.AppendString("name", databaseName, 128);

			Database db = new Database();
			object count = null;
			count = db.ExecuteScalar(commandString.ToString(), builder.GetParameterArray());

			// A missing scalar counts as 0 here, whereas SelectServerLoginCount returns -1 in the
			// same case.
			if (count == null || count == DBNull.Value)
			{
				return 0;
			}

			return (int) count;
		}

		#endregion

		#region サーバーログイン関連

		/// <summary>
		/// サーバーログインを取得します。
		/// </summary>
		/// <param name="beCondition">抽出条件</param>
		/// <returns>サーバーログイン</returns>
		[MethodException(ExceptionVerbType.Select, Subject = "サーバーログイン")]
		[TransactionSupport(TransactionMode.Supported)]
		public override BEServerLoginCollection SelectServerLogins(BEServerLoginCondition beCondition)
		{
			BEServerLoginCollection list = new BEServerLoginCollection();
			StringBuilder commandString = new StringBuilder();
			WhereQueryBuilder builder = new WhereQueryBuilder(commandString);
			commandString.Append("SELECT name, isntname, dbname FROM [master].[dbo].[syslogins]");

			// isntname is filtered by 1 or 0 only when the condition states whether Windows logins
			// are wanted; otherwise the value stays null.
			int? isWindowsCertification = null;
			// isntgroup is fixed at 0, so Windows group logins are never returned.
			int? isntgroup = 0;
			if (beCondition != null)
			{
				if (beCondition.WindowsCertification != null)
				{
					isWindowsCertification = beCondition.WindowsCertification.Value ? 1 : 0;
				}
			}
			builder.Append("isntname", isWindowsCertification);
			builder.Append("isntgroup", isntgroup);

			IDataReader reader = (new Database()).ExecuteReader(commandString.ToString(), builder.GetParameterArray(), CommandBehavior.Default);
			using (reader)
			{
				while (reader.Read())
				{
					BEServerLogin beServerLogin = new BEServerLogin();
					beServerLogin.Name = reader.GetString(0);
					// isntname 1 marks a login that uses Windows authentication.
					beServerLogin.WindowsCertification = (reader.GetInt32(1) == 1);
					// dbname can be NULL, and then DefaultDatabase keeps its initial value.
					if (!reader.IsDBNull(2))
					{
						beServerLogin.DefaultDatabase = reader.GetString(2);
					}
					// Password policy checking is always reported as false here.
					beServerLogin.IsPolicyChecked = false;

					list.Add(beServerLogin);
				}
			}

			return list;
		}

		/// <summary>
		/// サーバーログインの件数を取得します。
		/// </summary>
		/// <param name="serverLoginName">サーバーログインの名前</param>
		/// <returns>サーバーログインの件数</returns>
		[MethodException(ExceptionVerbType.Select, Subject = "サーバーログイン")]
		[TransactionSupport(TransactionMode.Supported)]
		public override int SelectServerLoginCount(string serverLoginName)
		{
			StringBuilder commandString = new StringBuilder();
			WhereQueryBuilder builder = new WhereQueryBuilder(commandString);
			commandString.Append("SELECT COUNT(*) FROM [master].[dbo].[syslogins]");

			builder.AppendString("name", serverLoginName, 128);

			Database db = new Database();
			object count = null;
			count = db.ExecuteScalar(commandString.ToString(), builder.GetParameterArray());

			// -1 marks a missing scalar, so it can be told apart from a real count of 0.
			if (count == null || count == DBNull.Value)
			{
				return -1;
			}

			return (int) count;
		}

		/// <summary>
		/// サーバーに対して管理者権限を持つかどうかを取得します。
		/// </summary>
		/// <param name="serverLoginName">サーバーログインの名前</param>
		/// <returns>0 = 管理者権限なし、1 = 管理者権限あり、-1 = エラー</returns>
		[MethodException(ExceptionVerbType.Select, Subject = "サーバーログイン")]
		[TransactionSupport(TransactionMode.Supported)]
		public override int SelectServerLoginAdmin(string serverLoginName)
		{
			StringBuilder commandString = new StringBuilder();
			WhereQueryBuilder builder = new WhereQueryBuilder(commandString);
			// sysadmin is 1 for members of the sysadmin role and 0 otherwise; a login that is not
			// found gives -1.
			commandString.Append("SELECT sysadmin FROM [master].[dbo].[syslogins]");

			builder.AppendString("name", serverLoginName, 128);

			Database db = new Database();
			object value = null;
			value = db.ExecuteScalar(commandString.ToString(), builder.GetParameterArray());

			if (value == null || value == DBNull.Value)
			{
				return -1;
			}

			return (int) value;
		}

		/// <summary>
		/// サーバーログインを追加します。
		/// </summary>
		/// <param name="beServerLogin">追加するサーバーログイン</param>
		/// <returns>0=成功、非0=失敗</returns>
		[MethodException(ExceptionVerbType.Execute, Subject = "サーバーログインの追加")]
		[TransactionSupport(TransactionMode.Supported)]
		public override int AddServerLogin(BEServerLogin beServerLogin)
		{
			string commandString = null;
			IDbDataParameter[] parameterArray = null;
			// Windows logins are granted with sp_grantlogin by name alone; SQL Server logins are
			// created with sp_addlogin, which also takes the password.
			if (beServerLogin.WindowsCertification)
			{
				commandString = "sp_grantlogin";

				parameterArray = new IDbDataParameter[2];
				// The return-value parameter sits at index 0 so the procedure's return code can be
				// read after the call.
				parameterArray[0] = DatabaseFactory.CreatePreparedParameter("returnValue", DbType.Int32);
				parameterArray[0].Direction = ParameterDirection.ReturnValue;
				parameterArray[1] = DatabaseFactory.CreateParameter("@loginame", DbType.String, 128, beServerLogin.Name);
			}
			else
			{
				commandString = "sp_addlogin";

				parameterArray = new IDbDataParameter[3];
				parameterArray[0] = DatabaseFactory.CreatePreparedParameter("returnValue", DbType.Int32);
				parameterArray[0].Direction = ParameterDirection.ReturnValue;
				parameterArray[1] = DatabaseFactory.CreateParameter("@loginame", DbType.String, 128, beServerLogin.Name);
				parameterArray[2] = DatabaseFactory.CreateParameter("@passwd", DbType.String, 128, beServerLogin.Password);
			}

			(new Database()).ExecuteScalar(CommandType.StoredProcedure, commandString, parameterArray);

			// The stored procedure's return code, 0 on success, is read back from the parameter
			// after execution.
			return (int) parameterArray[0].Value;
		}

		/// <summary>
		/// サーバーログインを削除します。
		/// </summary>
		/// <param name="serverLoginName">サーバーログインの名前</param>
		/// <param name="windowsCertification">Windows認証</param>
		/// <returns>0=成功、非0=失敗</returns>
		[MethodException(ExceptionVerbType.Execute, Subject = "サーバーログインの削除")]
		[TransactionSupport(TransactionMode.Supported)]
		public override int DropServerLogin(string serverLoginName, bool windowsCertification)
		{
			// コネクションをプールから外す
			DatabaseFactory.ClearAllPools();

			// sp_revokelogin removes a Windows login and sp_droplogin a SQL Server login; both
			// take the same @loginame parameter.
			string commandString = null;
			IDbDataParameter[] parameterArray = new IDbDataParameter[2];
			if (windowsCertification)
			{
				commandString = "sp_revokelogin";
			}
			else
			{
				commandString = "sp_droplogin";
			}
			parameterArray[0] = DatabaseFactory.CreatePreparedParameter("returnValue", DbType.Int32);
			parameterArray[0].Direction = ParameterDirection.ReturnValue;
			parameterArray[1] = DatabaseFactory.CreateParameter("@loginame", DbType.String, 128, serverLoginName);

			(new Database()).ExecuteScalar(CommandType.StoredProcedure, commandString, parameterArray);

			return (int) parameterArray[0].Value;
		}

		/// <summary>
		/// サーバーログインのデフォルトデータベースを変更します。
		/// </summary>
		/// <param name="serverLoginName">サーバーログインの名前</param>
		/// <param name="defaultDatabase">デフォルトデータベース</param>
		/// <returns>0=成功、非0=失敗</returns>
		[MethodException(ExceptionVerbType.Execute, Subject = "デフォルトデータベースの変更")]
		[TransactionSupport(TransactionMode.Supported)]
		public override int ChangeDefaultDatabase(string serverLoginName, string defaultDatabase)
		{
			string commandString = null;
			IDbDataParameter[] parameterArray = new IDbDataParameter[3];
			// sp_defaultdb sets the database the login connects to by default.
			commandString = "sp_defaultdb";
			parameterArray[0] = DatabaseFactory.CreatePreparedParameter("returnValue", DbType.Int32);
			parameterArray[0].Direction = ParameterDirection.ReturnValue;
			parameterArray[1] = DatabaseFactory.CreateParameter("@loginame", DbType.String, 128, serverLoginName);
			parameterArray[2] = DatabaseFactory.CreateParameter("@defdb", DbType.String, 128, defaultDatabase);

			(new Database()).ExecuteScalar(CommandType.StoredProcedure, commandString, parameterArray);

			return (int) parameterArray[0].Value;
		}

		#endregion

		#region データベースユーザー関連

		/// <summary>
		/// データベースのdboのログイン名を取得します。
		/// </summary>
		/// <returns>dboのログイン名</returns>
		[MethodException(ExceptionVerbType.Select, Subject = "データベース所有者")]
		[TransactionSupport(TransactionMode.Supported)]
		public override string SelectDatabaseOwner()
		{
			IDbDataParameter[] parameterArray = new IDbDataParameter[1];
			Database db = new Database();
			// sp_helpuser is limited to the dbo user of the current database.
			parameterArray[0] = DatabaseFactory.CreateParameter("@name_in_db", DbType.String, 128, "dbo");

			using (IDataReader reader = db.ExecuteReader(CommandType.StoredProcedure, "sp_helpuser", parameterArray, CommandBehavior.Default))
			{
				if (reader.Read())
				{
					// Column index 2 of sp_helpuser's result is the login name; no row gives null.
					String key = reader.GetString(2);
					return key;
				}
			}
			return null;
		}

		/// <summary>
		/// データベースの所有者を変更します。
		/// </summary>
		/// <param name="serverLoginName">サーバーログインの名前</param>
		/// <returns>0=成功、非0=失敗</returns>
		[MethodException(ExceptionVerbType.Execute, Subject = "データベース所有者の変更")]
		[TransactionSupport(TransactionMode.Supported)]
		public override int ChangeDatabaseOwner(string serverLoginName)
		{
			string commandString = null;
			IDbDataParameter[] parameterArray = new IDbDataParameter[2];
			// sp_changedbowner makes the given login the owner of the current database.
			commandString = "sp_changedbowner";
			parameterArray[0] = DatabaseFactory.CreatePreparedParameter("returnValue", DbType.Int32);
			parameterArray[0].Direction = ParameterDirection.ReturnValue;
			parameterArray[1] = DatabaseFactory.CreateParameter("@loginame", DbType.String, 128, serverLoginName);

			(new Database()).ExecuteScalar(CommandType.StoredProcedure, commandString, parameterArray);

			return (int) parameterArray[0].Value;
		}

		/// <summary>
		/// データベースユーザーを登録します。
		/// </summary>
		/// <param name="serverLoginName">サーバーログインの名前</param>
		/// <param name="databaseUser">データベースに登録するユーザー</param>
		/// <param name="datbaseRole">データベースの接続ロール名</param>
		/// <returns>0=成功、非0=失敗</returns>
		[MethodException(ExceptionVerbType.Execute, Subject = "データベースユーザーの追加")]
		[TransactionSupport(TransactionMode.Supported)]
		public override int AddDatabaseUser(string serverLoginName, string databaseUser, string datbaseRole)
		{
			string commandString = null;
			IDbDataParameter[] parameterArray = new IDbDataParameter[4];
			// sp_adduser maps the login to a user name in the current database and adds it to the
			// role passed as @grpname.
			commandString = "sp_adduser";
			parameterArray[0] = DatabaseFactory.CreatePreparedParameter("returnValue", DbType.Int32);
			parameterArray[0].Direction = ParameterDirection.ReturnValue;
			parameterArray[1] = DatabaseFactory.CreateParameter("@loginame", DbType.String, 128, serverLoginName);
			parameterArray[2] = DatabaseFactory.CreateParameter("@name_in_db", DbType.String, 128, databaseUser);
			parameterArray[3] = DatabaseFactory.CreateParameter("@grpname", DbType.String, 128, datbaseRole);

			(new Database()).ExecuteScalar(CommandType.StoredProcedure, commandString, parameterArray);

			return (int) parameterArray[0].Value;
		}

		/// <summary>
		/// データベースユーザーを削除します。
		/// </summary>
		/// <param name="databaseUser">データベースから削除するユーザー</param>
		/// <returns>0=成功、非0=失敗</returns>
		[MethodException(ExceptionVerbType.Execute, Subject = "データベースユーザーの削除")]
		[TransactionSupport(TransactionMode.Supported)]
		public override int DropDatabaseUser(string databaseUser)
		{
			string commandString = null;
			IDbDataParameter[] parameterArray = new IDbDataParameter[2];
			// sp_dropuser removes the user from the current database; the server login itself is
			// left in place.
			commandString = "sp_dropuser";
			parameterArray[0] = DatabaseFactory.CreatePreparedParameter("returnValue", DbType.Int32);
			parameterArray[0].Direction = ParameterDirection.ReturnValue;
			parameterArray[1] = DatabaseFactory.CreateParameter("@name_in_db", DbType.String, 128, databaseUser);

			(new Database()).ExecuteScalar(CommandType.StoredProcedure, commandString, parameterArray);

			return (int) parameterArray[0].Value;
		}

		#endregion

		#region テーブル構造関連

		/// <summary>
		/// テーブルのカラム文を作成します。
		/// </summary>
		/// <param name="columns">カラムのコレクション</param>
		/// <param name="commandString">コマンド文を保持する文字列バッファ</param>
		protected override void AppendColumns(List<DdlTableColumn> columns, StringBuilder commandString)
		{
			// isFirstColumn puts ", " only between columns, so there is no leading or trailing
			// separator.
			bool isFirstColumn = true;
			foreach (DdlTableColumn column in columns)
			{
				if (!isFirstColumn)
				{
					commandString.Append(", ");
				}

				// Each column starts as [name] type, with any ] in the name doubled.
				commandString.AppendFormat("[{0}] {1}", EscapeIdentifier(column.Name), ToSqlDbType(column.DataType, column.Length));
				// Fixed-length types and unlimited lengths take no size suffix; others get " (n)".
				// So a String column of unlimited length renders as [Memo] ntext with no size.
				if (column.IsFixedLength() == false && IsUnlimitedLength(column.Length) == false)
				{
					commandString.AppendFormat(" ({0})", column.Length);
				}
				if (column.Nullable == false)
				{
					commandString.Append(" NOT NULL");
				}
				if (string.IsNullOrEmpty(column.Default) == false)
				{
					// Quotable types get the default in quotes with ' doubled, e.g. O'Neil becomes
					// DEFAULT 'O''Neil'; other defaults are written exactly as given, so a number
					// or a function call stays unquoted.
					if (IsQuotable(column.DataType))
					{
						commandString.AppendFormat(" DEFAULT '{0}'", EscapeLiteral(column.Default));
					}
					else
					{
						commandString.AppendFormat(" DEFAULT {0}", column.Default);
					}
				}
				isFirstColumn = false;
			}
		}

		/// <summary>
		/// DbTypeをSQL Server 2000用のデータ型を表す文字列に変換します。
		/// </summary>
		/// <param name="dbType">列のDBデータ型</param>
		/// <param name="length">文字列としての長さ</param>
		/// <returns>SQL Server 2000用のデータ型を表す文字列</returns>
		private static string ToSqlDbType(DbType dbType, int length)
		{
			// Starts from the general DbType mapping and overrides only String and Binary.
			SqlDbType sqlDbType = SqlClientFactory.ToSqlDbType(dbType);

			if (dbType == DbType.String)
			{
				if (IsUnlimitedLength(length))
				{
					sqlDbType = SqlDbType.NText;
				}
			}
			else if (dbType == DbType.Binary)
			{
				// Binary lengths 1 to 16 become fixed binary and an unlimited length becomes
				// image; any other length keeps the general mapping.
				if (1 <= length && length <= 16)
				{
					sqlDbType = SqlDbType.Binary;
				}
				else if (IsUnlimitedLength(length))
				{
					sqlDbType = SqlDbType.Image;
				}
			}

			// The lower-cased enum name is the SQL type name, e.g. SqlDbType.NText gives ntext.
			return sqlDbType.ToString().ToLower();
		}

		/// <summary>
		/// 文字列リテラルに埋め込む値の引用符をエスケープします。
		/// </summary>
		/// <param name="value">埋め込む値</param>
		/// <returns>エスケープ後の値</returns>
		private static string EscapeLiteral(string value)
		{
			// Doubles single quotes for text placed inside '...', so O'Neil becomes O''Neil; null
			// passes through.
			return (value == null) ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 角括弧で囲む識別子の閉じ括弧をエスケープします。
		/// </summary>
		/// <param name="value">識別子</param>
		/// <returns>エスケープ後の識別子</returns>
		private static string EscapeIdentifier(string value)
		{
			// Doubles ] for text placed inside [...], so a]b becomes a]]b; null passes through.
			return (value == null) ? null : value.Replace("]", "]]");
		}

		#endregion

		#region テーブルインデックス関連

		/// <summary>
		/// 全テーブルインデックスの情報を取得するコマンド文を作成します。
		/// </summary>
		/// <returns>コマンド文</returns>
		protected override string MakeAllIndexQuery()
		{
			// Lists user-table indexes in the current database. indid 1 to 254 skips the heap (0)
			// and text/image (255) entries, and the IsStatistics test drops statistics-only
			// entries. Names of key constraints (type K) are excluded, so primary keys and unique
			// constraints are left out.
			return "SELECT o.name AS TableName, ix.name AS IndexName" +
				" FROM sysindexes AS ix" +
				" INNER JOIN sysobjects AS o ON (ix.id = o.id AND o.type = 'U')" +
				" WHERE (ix.indid >= 1 AND ix.indid < 255) AND INDEXPROPERTY(o.id, ix.name, 'IsStatistics') = 0" +
					" AND ix.name NOT IN (SELECT name FROM sysobjects WHERE type = 'K' and parent_obj = ix.id)" +
				" ORDER BY o.name, ix.name";
		}

		/// <summary>
		/// テーブルインデックスが存在するかどうかを取得します。
		/// </summary>
		/// <param name="tableName">テーブル名</param>
		/// <param name="indexName">インデックス名</param>
		/// <returns>true = 存在する、false = 存在しない</returns>
		[MethodException(ExceptionVerbType.Select, Subject = "テーブルインデックス")]
		[TransactionSupport(TransactionMode.Supported)]
		public override bool ExistIndex(string tableName, string indexName)
		{
			// Same filters as MakeAllIndexQuery, counting rows instead of listing them.
			string commandString =
				"SELECT COUNT(*)" +
				" FROM sysindexes AS ix" +
				" INNER JOIN sysobjects AS o ON (ix.id = o.id AND o.type = 'U')" +
				" WHERE (ix.indid >= 1 AND ix.indid < 255) AND INDEXPROPERTY(o.id, ix.name, 'IsStatistics') = 0" +
				" AND ix.name NOT IN (SELECT name FROM sysobjects WHERE type = 'K' and parent_obj = ix.id)";

			WhereQueryBuilder builder = new WhereQueryBuilder(commandString);
			// Table and index names are both added as parameters, so both must match.
			builder.AppendString("o.name", tableName, 128);
			builder.AppendString("ix.name", indexName, 128);

			Database db = new Database();
			// COUNT(*) always yields a row, so the cast gets a value; any count above 0 means the
			// index exists.
			int count = (int) db.ExecuteScalar(builder.ToString(), builder.GetParameterArray());
			return (0 < count);
		}

		/// <summary>
		/// テーブルが存在するかどうかを判定する条件文を取得します。
		/// </summary>
		protected override string TableExistCondition
		{
			// Format string: {0} takes the table name and the text ends with a space so the
			// guarded statement can follow it.
			get { return "IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[{0}]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1) "; }
		}

		/// <summary>
		/// テーブルインデックスを再構築します。
		/// </summary>
		/// <param name="tableName">テーブル名</param>
		[MethodException(ExceptionVerbType.Execute, Subject = "テーブルインデックスの再構築")]
		[TransactionSupport(TransactionMode.Supported)]
		public override void ReindexTable(string tableName)
		{
			// The name sits in brackets as an identifier, so only ] is doubled.
			// The empty index name and fill factor 0 rebuild every index
			// and keep each original fill factor.
			string commandString = string.Format("DBCC DBREINDEX ([{0}], '', 0)", EscapeIdentifier(tableName));
			Database db = new Database();
			db.ExecuteCommand(commandString);
		}
		#endregion

		#region トランザクションログ関連

		/// <summary>
		/// トランザクションログを圧縮します。
		/// </summary>
		[MethodException(ExceptionVerbType.Execute, Subject = "トランザクションログの圧縮")]
		[TransactionSupport(TransactionMode.Supported)]
		public override void ShrinkTransactionLog()
		{
			Database db = new Database();
			List<string> logFileNameList = new List<string>();
			// sysfiles lists the files of the current database, and only log files are kept.
			string commandString = "SELECT name FROM [dbo].[sysfiles]"
				+ " WHERE FILEPROPERTY(name, 'IsLogFile') = 1";
			using (IDataReader reader = db.ExecuteReader(commandString, CommandBehavior.Default))
			{
				while (reader.Read())
				{
					string logFileName = TableGateway.FromDBString(reader, 0);
					// Null or empty names are skipped.
					if (string.IsNullOrEmpty(logFileName) == false)
					{
						logFileNameList.Add(logFileName);
					}
				}
			}

			// All names are gathered and the reader disposed before shrinking, so no command runs
			// while the reader is still open on db.
			foreach (string logFileName in logFileNameList)
			{
				// SHRINKFILE with only the logical file name shrinks the file toward its default
				// size.
				db.ExecuteCommand(string.Format("DBCC SHRINKFILE ('{0}')", EscapeLiteral(logFileName)));
			}
		}

		#endregion

		#region データベーステーブル関連

		/// <summary>
		/// テーブルが存在するかどうかを取得します。
		/// </summary>
		/// <param name="tableNames">テーブル名の一覧</param>
		/// <returns>true=全テーブル存在、false=一部存在</returns>
		[MethodException(ExceptionVerbType.Select, Subject = "データベーステーブル")]
		[TransactionSupport(TransactionMode.Supported)]
		public override bool ExistTables(IEnumerable<string> tableNames)
		{
			// A schema cache, when present, answers from memory without a query.
			DatabaseSchemaCache dbSchema = PeekSchemaCache();
			if (dbSchema != null)
			{
				return tableNames.All(tableName => dbSchema.ExistsTable(tableName));
			}

			StringBuilder commandString = new StringBuilder();
			List<string> ids = new List<string>();
			foreach (string tableName in tableNames)
			{
				// Each name goes inside an N'...' literal, so its quotes are doubled.
				ids.Add(string.Format("object_id(N'[dbo].[{0}]')", EscapeLiteral(tableName)));
			}

			// An empty list counts as all present, and true is returned without a query.
			if (ids.Count == 0)
			{
				return true;
			}

			commandString.Append("SELECT COUNT(*) FROM dbo.sysobjects WHERE (OBJECTPROPERTY(id, N'IsUserTable') = 1) ");
			commandString.Append("AND (id IN (");
			commandString.Append(string.Join(", ", ids.ToArray()));
			commandString.Append("))");

			// object_id yields NULL for a missing table, which matches nothing in IN, so true
			// comes back only when every name is found. A duplicate name is counted once by the
			// query but twice by Count(), which gives false.
			int count = (int) (new Database()).ExecuteScalar(commandString.ToString());
			return (count == tableNames.Count());
		}

		#endregion

	}

	#endregion
}
