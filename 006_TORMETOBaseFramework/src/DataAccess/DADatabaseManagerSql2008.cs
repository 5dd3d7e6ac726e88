/*
 * Runs SQL Server 2008 administration: it reports FILESTREAM support, switches FILESTREAM access
 * through server configuration and creates databases. CreateDatabase builds one batch from the
 * entity: the data file, an optional FILESTREAM filegroup and log file derived from the data file
 * path, and an optional collation. It then appends an ALTER DATABASE for auto-close and recovery
 * model and runs both as a single command. Names and paths spliced into that text pass through
 * EscapeIdentifier and EscapeLiteral.
 */
using System.Data.SqlClient;
using System.IO;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	#region SQL Server 2008用データベース管理

	/// <summary>
	/// SQL Server 2008用データベース管理クラス
	/// </summary>
	[ExceptionContext("データベース", "DADBM000900", ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DADatabaseManagerSql2008 : DADatabaseManager
	{
		/// <summary>
		/// FILESTREAMに対応しているかどうかを取得します。
		/// </summary>
		public override bool FileStreamSupport
		{
			get { return true; }
		}

		/// <summary>
		/// FILESTREAM機能を有効化します。
		/// </summary>
		/// <param name="enabled">true=有効化、false=無効化</param>
		[MethodException(ExceptionVerbType.Execute, Subject = "FILESTREAM機能の有効化")]
		[TransactionSupport(TransactionMode.Supported)]
		public override int EnableFileStream(bool enabled)
		{
			// Access level 2 allows both T-SQL and Win32 streaming access; 0 turns FILESTREAM off.
			string value = "2";
			if (!enabled)
			{
				value = "0";
			}
			return Configure("filestream access level", value, true);
		}

		/// <summary>
		/// データベースを作成します。
		/// </summary>
		/// <param name="beDatabase">作成するデータベース</param>
		[MethodException(ExceptionVerbType.Create)]
		[TransactionSupport(TransactionMode.Supported)]
		public override void CreateDatabase(BEDatabase beDatabase)
		{
			StringBuilder commandString = new StringBuilder();

			string dataFilePath;
			// A path ending in .mdf is the data file itself; otherwise it is a folder and the file
			// is Name.mdf inside it, e.g. D:\Data with Sales gives D:\Data\Sales.mdf.
			if (beDatabase.DataPath.EndsWith(".mdf", System.StringComparison.OrdinalIgnoreCase))
			{
				// Web配置
				dataFilePath = beDatabase.DataPath;
			}
			else
			{
				// Local配置
				dataFilePath = Path.Combine(beDatabase.DataPath, beDatabase.Name + ".mdf");
			}
			string escapedName = EscapeIdentifier(beDatabase.Name);
			commandString.AppendFormat("CREATE DATABASE [{0}] ", escapedName);
			commandString.AppendLine();
			commandString.AppendFormat("ON PRIMARY (NAME=[{0}], FILENAME='{1}', SIZE={2}, FILEGROWTH={3}) "
				, escapedName, EscapeLiteral(dataFilePath), beDatabase.InitialSize, beDatabase.ExtentSize);
			commandString.AppendLine();
			if (beDatabase.FileStreamSupport)
			{
				// The FILESTREAM container is a folder beside the data file, e.g.
				// D:\Data\Sales.FileStream.
				string fileStreamFolderPath = Path.Combine(Path.GetDirectoryName(dataFilePath), beDatabase.Name + ".FileStream");
				commandString.AppendFormat(", FILEGROUP FileStreamGroup1 CONTAINS FILESTREAM (NAME=[{0}_FileStream], FILENAME='{1}') "
					, escapedName, EscapeLiteral(fileStreamFolderPath));
				commandString.AppendLine();
			}
			if (beDatabase.ExplicitLog)
			{
				// dataFilePath ends in .mdf on both branches, so cutting four characters and
				// adding .ldf gives D:\Data\Sales.ldf.
				string logFilePath = dataFilePath.Substring(0, dataFilePath.Length - 4) + ".ldf";
				commandString.AppendFormat(" LOG ON ( NAME=[{0}Log], FILENAME='{1}', FILEGROWTH=10%) "
					, escapedName, EscapeLiteral(logFilePath));
				commandString.AppendLine();
			}
			if (beDatabase.Collation != null)
			{
				string collationName = null;
				// Collation values other than Language and Binary leave the name null, and no
				// COLLATE clause is written.
				switch (beDatabase.Collation.Value)
				{
					case DatabaseCollationType.Language:
						collationName = JapaneseDictionaryCollationName;
						break;
					case DatabaseCollationType.Binary:
						collationName = BinaryCollationName;
						break;
				}
				if (string.IsNullOrEmpty(collationName) == false)
				{
					commandString.AppendFormat(" COLLATE {0} ", collationName);
					commandString.AppendLine();
				}
			}

			// Recovery defaults to Simple; other models get no RECOVERY clause and keep what the
			// new database starts with.
			DatabaseRecoveryModel recoveryModel = DatabaseRecoveryModel.Simple;
			bool autoClose = this.ReadAutoCloseSetting();
			if (beDatabase.RecoveryModel != null)
			{
				recoveryModel = beDatabase.RecoveryModel.Value;
			}
			// The ALTER runs in the same batch right after CREATE, applying the auto-close setting
			// read above.
			commandString.AppendFormat("ALTER DATABASE [{0}] SET AUTO_CLOSE {1}", escapedName, autoClose ? "ON" : "OFF");
			if (recoveryModel == DatabaseRecoveryModel.Simple)
			{
				commandString.Append(", RECOVERY SIMPLE ");
			}
			commandString.AppendLine();

			Database db = new Database();
			db.ExecuteCommand(commandString.ToString());
		}

		/// <summary>
		/// 文字列リテラルに埋め込む値の引用符をエスケープします。
		/// </summary>
		/// <param name="value">埋め込む値</param>
		/// <returns>エスケープ後の値</returns>
		private static string EscapeLiteral(string value)
		{
			return (value == null) ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 角括弧で囲む識別子の閉じ括弧をエスケープします。
		/// </summary>
		/// <param name="value">識別子</param>
		/// <returns>エスケープ後の識別子</returns>
		private static string EscapeIdentifier(string value)
		{
			return (value == null) ? null : value.Replace("]", "]]");
		}
	}

	#endregion
}
