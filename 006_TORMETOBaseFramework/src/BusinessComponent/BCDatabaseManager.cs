using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DbCommand;
using TORMETO.BaseFramework.BusinessComponent.SessionManagement;
using TORMETO.BaseFramework.BusinessComponent.LoggingManagement;
using TORMETO.BaseFramework.BusinessComponent.ExceptionManagement;
using TORMETO.BaseFramework.BusinessComponent.TransactionManagement;
using TORMETO.BaseFramework.BusinessComponent.SecurityManagement;
using Linq = System.Linq.Enumerable;

namespace TORMETO.BaseFramework.BusinessComponent {
    /// <summary>
	/// 接続先データベースを管理するためのビジネスコンポーネントです。
	/// </summary>
	[SessionContext(SessionMode.SemiAuto)]
	[ExceptionContext(Name, Code, ServerLayerType.BusinessComponent)]
	[LoggingContext]
	[System.Security.Permissions.SecurityPermission(
		System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.Infrastructure)]
	public class BCDatabaseManager : ContextBoundObject, IBCDatabaseManager, IBCDatabaseManagerInternal {
		#region コード定義

		/// <summary>
		/// Name and Code feed the ExceptionContext attribute on the class, and Code is the prefix
		/// of every method code below, so Code + "300" becomes "BCDBM300".
		/// </summary>
		internal const string Name = "データベース";
		internal const string Code = "BCDBM";
		/// <summary>
		/// Appended to a method code to form the ErrCode of each MethodException attribute, e.g.
		/// "BCDBM300" + "900" = "BCDBM300900". Result-level codes are built differently: the helper
		/// methods append "300" to "304", and some methods append "500", "501" or "600" directly.
		/// </summary>
		internal const string ExpErrCode = "900";

		// データベース作成（内部）
		private const int DefaultInitialSize = 25;
		/// <summary>
		/// Fallbacks that CreateDatabase_Internal writes into the entity when its InitialSize or
		/// ExtentSize is zero or negative.
		/// </summary>
		private const int DefaultExtentSize = 5;
		private const string MethodCode_CreateDatabase_Internal = Code + "300";
		// データベースのアタッチ
		private const string MethodCode_AttachDatabase = Code + "305";
		// データベースの削除（内部）
		internal const string MethodCode_DropDatabase_Internal = Code + "310";
		// データベースのデタッチ
		internal const string MethodCode_DetachDatabase_Internal = Code + "315";
		// データベースの存在（内部）
		private const string MethodCode_ExistDatabase_Internal = Code + "320";
		// データベース状態の取得（内部）
		private const string MethodCode_GetDatabaseState_Internal = Code + "325";
		// データベース状態一覧の取得（内部）
		private const string MethodCode_GetAllDatabaseStates_Internal = Code + "326";
		// データベースの照合順序の取得
		private const string MethodCode_GetDatabaseCollation = Code + "330";
		// データベースのデータパスの取得（内部）
		private const string MethodCode_GetDatabaseFilePath_Internal = Code + "340";
		// データベース一覧の取得（内部）
		private const string MethodCode_GetAllDatabases_Internal = Code + "350";
		// データベースの統合認証
		private const string MethodCode_IsIntegratedSecurityOnly_Internal = Code + "360";
		// サーバー構成の変更（内部）
		private const string MethodCode_Configure_Internal = Code + "370";
		// データベース構成の変更（内部）
		private const string MethodCode_ConfigureDatabase_Internal = Code + "380";
		// サーバーのリソース解放
		private const string MethodCode_CleanupResources_Internal = Code + "390";

		// サーバーログイン一覧の取得
		private const string MethodCode_FindServerLogins = Code + "400";
		// サーバーログインの作成
		private const string MethodCode_CreateServerLogin = Code + "410";
		// サーバーログインの削除
		private const string MethodCode_DropServerLogin = Code + "420";

		// データベースユーザーの作成（内部）
		private const string MethodCode_CreateDatabaseUser_Internal = Code + "450";
		// データベースユーザーの削除（内部）
		private const string MethodCode_DropDatabaseUser_Internal = Code + "460";
		// データベース所有者の取得（内部）
		private const string MethodCode_GetDatabaseOwner_Internal = Code + "470";
		// データベース所有者の変更（内部）
		private const string MethodCode_ChangeDatabaseOwner_Internal = Code + "480";

		// テーブルの削除（内部）
		private const string MethodCode_DropAllTables_Internal = Code + "500";
		// テーブルの削除（内部）
		private const string MethodCode_DropTables_Internal = Code + "505";
		// テーブルの削除（内部）
		private const string MethodCode_DropTable_Internal = Code + "510";
		// テーブルの存在（内部）
		private const string MethodCode_ExistTable_Internal = Code + "520";
		// テーブル一覧の存在（内部）
		private const string MethodCode_ExistTables_Internal = Code + "521";
		// テーブル一覧の存在（内部）
		private const string MethodCode_ExistTableInDatabases_Internal = Code + "522";
		// テーブルインデックスの再構築
		private const string MethodCode_ReindexTable = Code + "530";
		// テーブル統計情報の更新
		private const string MethodCode_UpdateTableStatistics = Code + "540";
		// テーブル列の値の置換（内部）
		private const string MethodCode_ReplaceColumnValue_Internal = Code + "550";
		// テーブルデータサイズの圧縮
		private const string MethodCode_ShrinkTable = Code + "560";
		// トランザクションログサイズの圧縮
		private const string MethodCode_ShrinkTransactionLog = Code + "570";

		// スクリプトファイル数カウント（内部）
		private const string MethodCode_FindScriptCount_Internal = Code + "600";
		// スクリプトファイル一覧取得（内部）
		private const string MethodCode_FindScriptFiles_Internal = Code + "605";
		// スクリプトファイル実行（内部）
		private const string MethodCode_ExecuteScriptFiles_Internal = Code + "610";
		// スクリプトファイル実行（内部）
		private const string MethodCode_ExecuteScriptFilesByOperation_Internal = Code + "620";
		// スクリプトファイル実行（内部）
		private const string MethodCode_ExecuteScriptFile_Internal = Code + "630";
		// スクリプト実行（内部）
		private const string MethodCode_ExecuteScriptStream_Internal = Code + "640";
		// データベースコマンドファイル実行（内部）
		private const string MethodCode_ExecuteDbCommands_Internal = Code + "650";
		// データベースコマンドファイル内テーブル名リスト取得
		private const string MethodCode_FindAllTablesInDbCommands_Internal = Code + "660";
		// データベーススキーマ読み込み（内部）
		private const string MethodCode_LoadSchemaToCache_Internal = Code + "670";
		// データベーススキーマのクリア（内部）
		private const string MethodCode_ClearSchemaCache_Internal = Code + "680";

		// データベースサイズ計算
		private const string MethodCode_CalculateSize = Code + "900";
		// データベース合計サイズ計算
		private const string MethodCode_CalculateTotalSize = Code + "901";
		// データベースサイズ計算
		private const string MethodCode_CalculateSizeList_Internal = Code + "902";

		// データベースの接続テスト
		private const string MethodCode_TestDatabaseAccess = Code + "990";
		// データベースの接続テスト（内部）
		private const string MethodCode_TestDatabaseAccess_Internal = Code + "995";

		#endregion

		#region IBCDatabaseManager メンバ

		/// <summary>
		/// 指定したデータベースを作成します。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_CreateDatabase_Internal + ExpErrCode)]
		public BusinessResult CreateDatabase_Internal(BEDatabase beDatabase) {
			// Runs in a fixed order: validate the entity, open a fresh master session, reject a
			// duplicate name, fill in defaults, then create. Because validation comes first, bad
			// input fails before any server round trip.
			BusinessResult result = new BusinessResult();

			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateDatabase(beDatabase);
			// Passing false makes OpenMasterSession call context.OpenMasterSession even when a
			// connection already exists. The read-only checks further down pass true so they can
			// reuse an existing connection.
			OpenMasterSession(context, false);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			// データベース名の重複を検証
			int count = daDatabaseManager.SelectDatabaseCount(beDatabase.Name);
			// A name that already exists is a soft failure. The ErrorCode becomes "BCDBM300" +
			// "300" = "BCDBM300300" and nothing is created.
			if (0 < count) {
				SetConstraintError_DatabaseFound(result, MethodCode_CreateDatabase_Internal, beDatabase.Name);
				return result;
			}

			// データパスの検証
			if (string.IsNullOrEmpty(beDatabase.DataPath)) {
				// An empty DataPath is replaced with the server's default folder before
				// validation. ValidateDatabaseDataPath therefore rejects the request only when
				// that default is also empty and the server type is not SQLAzure.
				beDatabase.DataPath = daDatabaseManager.GetDefaultDataFolderPath();
			}
			ValidateDatabaseDataPath(beDatabase.DataPath);

			// The defaults are written into the caller's entity itself: InitialSize 0 becomes 25
			// and ExtentSize -3 becomes 5. Positive values pass through unchanged.
			if (beDatabase.InitialSize <= 0) {
				beDatabase.InitialSize = DefaultInitialSize;
			}
			if (beDatabase.ExtentSize <= 0) {
				beDatabase.ExtentSize = DefaultExtentSize;
			}

			// Only TormetoDAException is turned into a soft error, using suffix "304" and a
			// message joined from the non-framework inner exceptions. Any other exception
			// propagates to the caller.
			try {
				daDatabaseManager.CreateDatabase(beDatabase);
			} catch (TormetoDAException daEx) {
				SetConstraintError_DatabaseCreation(result, MethodCode_CreateDatabase_Internal, daEx);
			}
			return result;
		}

		/// <summary>
		/// 指定したデータベースをアタッチします。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Execute, Subject = "データベースのアタッチ", ErrCode = MethodCode_AttachDatabase + ExpErrCode)]
		public BusinessResult AttachDatabase(string databaseName, string[] fileNames) {
			BusinessResult result = new BusinessResult();

			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateDatabaseName(databaseName);
			// Each file name is checked only for emptiness, and a null array makes Array.ForEach
			// throw ArgumentNullException. These checks run before any session is opened.
			Array.ForEach(fileNames, fileName => ValidateDatabaseDataPath(fileName));
			OpenMasterSession(context, false);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			// データベース名の重複を検証
			int count = daDatabaseManager.SelectDatabaseCount(databaseName);
			if (0 < count) {
				SetConstraintError_DatabaseFound(result, MethodCode_AttachDatabase, databaseName);
				return result;
			}

			try {
				// Attach failures reuse the creation helper, so they are reported with suffix
				// "304", the same as a failed create.
				daDatabaseManager.AttachDatabase(databaseName, fileNames);
			} catch (TormetoDAException daEx) {
				SetConstraintError_DatabaseCreation(result, MethodCode_AttachDatabase, daEx);
			}
			return result;
		}

		/// <summary>
		/// 指定したデータベースを削除します。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_DropDatabase_Internal + ExpErrCode)]
		public BusinessResult DropDatabase_Internal(string databaseName) {
			// Follows the same path as creation but requires the database to exist. A missing
			// database gives suffix "301" and a database the data layer refuses to drop gives
			// "303"; other exceptions propagate.
			BusinessResult result = new BusinessResult();

			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateDatabaseName(databaseName);
			OpenMasterSession(context, false);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			// データベースの存在を検証
			int count = daDatabaseManager.SelectDatabaseCount(databaseName);
			if (count <= 0) {
				SetConstraintError_DatabaseNotFound(result, MethodCode_DropDatabase_Internal, databaseName);
				return result;
			}

			try {
				daDatabaseManager.DropDatabase(databaseName);
			} catch (DatabaseCantDropException) {
				// Only DatabaseCantDropException is translated here. A TormetoDAException from
				// DropDatabase is not caught and reaches the caller.
				SetConstraintError_DatabaseCantDrop(result, MethodCode_DropDatabase_Internal, databaseName);
			}
			return result;
		}

		/// <summary>
		/// 指定したデータベースをデタッチします。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Execute, Subject = "データベースのデタッチ", ErrCode = MethodCode_DetachDatabase_Internal + ExpErrCode)]
		public BusinessResult DetachDatabase_Internal(string databaseName) {
			// Shares the existence check with the drop path, but a TormetoDAException from
			// DetachDatabase is reported through the creation helper, so detach failures also
			// carry suffix "304".
			BusinessResult result = new BusinessResult();

			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateDatabaseName(databaseName);
			OpenMasterSession(context, false);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			// データベースの存在を検証
			int count = daDatabaseManager.SelectDatabaseCount(databaseName);
			if (count <= 0) {
				SetConstraintError_DatabaseNotFound(result, MethodCode_DetachDatabase_Internal, databaseName);
				return result;
			}

			try {
				daDatabaseManager.DetachDatabase(databaseName);
			} catch (TormetoDAException daEx) {
				SetConstraintError_DatabaseCreation(result, MethodCode_DetachDatabase_Internal, daEx);
			}
			return result;
		}

		/// <summary>
		/// 指定したデータベースの存在を調べる。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Check, Subject = "データベースの存在", ErrCode = MethodCode_ExistDatabase_Internal + ExpErrCode)]
		public bool ExistDatabase_Internal(string databaseName) {
			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateDatabaseName(databaseName);
			// Passing true reuses an existing connection and opens a master session only when none
			// is open, so this check does not reset a session the caller already holds.
			OpenMasterSession(context, true);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			int count = daDatabaseManager.SelectDatabaseCount(databaseName);
			return (0 < count);
		}

		/// <summary>
		/// 指定したデータベースの状態を取得する。
		/// </summary>
		/// <param name="databaseName">データベース名</param>
		/// <param name="description">状態を説明する文字列</param>
		/// <returns>状態を示す数値（実際には、TORMETO.BaseFramework.DataAccess.DADatabaseManager.DatabaseState）</returns>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Check, Subject = "データベース状態", ErrCode = MethodCode_GetDatabaseState_Internal + ExpErrCode)]
		int IBCDatabaseManagerInternal.GetDatabaseState_Internal(string databaseName, out string description) {
			// Returns the data layer's numeric state as is and lets DADatabaseManager fill the
			// description. The value is never converted here.
			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateDatabaseName(databaseName);
			OpenMasterSession(context, true);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			return daDatabaseManager.GetDatabaseState(databaseName, out description);
		}

		/// <summary>
		/// データベース状態一覧を取得する。
		/// </summary>
		/// <returns>DADatabaseManager.DatabaseState を値、データベース名をキーとするHash型</returns>
		[MethodException(ExceptionVerbType.Get, Subject = "データベース状態の一覧", ErrCode = MethodCode_GetAllDatabaseStates_Internal + ExpErrCode)]
		Dictionary<string, int> IBCDatabaseManagerInternal.GetAllDatabaseStates_Internal() {
			BPContext context = CallContextAccessor.GetBPContext();
			// Opens a new master session and returns the name-to-state map from the data layer
			// without filtering it.
			OpenMasterSession(context, false);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
			return daDatabaseManager.SelectDatabaseStates();
		}

		/// <summary>
		/// 指定したデータベースの照合順序を返す。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Get, Subject = "データベースの照合順序", ErrCode = MethodCode_GetDatabaseCollation + ExpErrCode)]
		public BusinessResult<DatabaseCollationType> GetDatabaseCollation(string databaseName) {
			BusinessResult<DatabaseCollationType> result = new BusinessResult<DatabaseCollationType>();

			// Inside the lambda, context.DatabaseName is the database switched to, or the current
			// one when databaseName is empty. A missing database leaves BusinessValue unset and
			// gives suffix "301".
			ExecuteInNullOrChangedDatabase(result, databaseName, MethodCode_GetDatabaseCollation, () => {
				BPContext context = CallContextAccessor.GetBPContext();
				DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

				string dbCollation = daDatabaseManager.GetDatabaseCollation(context.DatabaseName);
				bool illegalCollation = true;
				// Classification checks "_CI_AS" before "_BIN". "Japanese_CI_AS" maps to
				// Japanese_CI_AS and "Japanese_BIN2" maps to Japanese_BIN, while "Japanese_CS_AS"
				// or "Latin1_General_CI_AS" leaves illegalCollation true.
				if (dbCollation.StartsWith("Japanese_", StringComparison.OrdinalIgnoreCase)) {
					if (0 <= dbCollation.IndexOf("_CI_AS", StringComparison.OrdinalIgnoreCase)) {
						result.BusinessValue = DatabaseCollationType.Japanese_CI_AS;
						illegalCollation = false;
					} else if (0 <= dbCollation.IndexOf("_BIN", StringComparison.OrdinalIgnoreCase)) {
						result.BusinessValue = DatabaseCollationType.Japanese_BIN;
						illegalCollation = false;
					}
				}
				if (illegalCollation) {
					// Throwing inside the lambda still restores the original database, because the
					// switch-back in ExecuteInNullOrChangedDatabase runs in a finally block.
					throw new TormetoBCException(string.Format("データベース '{0}' には不明な照合順序 '{1}' が設定されています。", context.DatabaseName, dbCollation));
				}
			});

			return result;
		}

		/// <summary>
		/// 指定したデータベースのデータファイルパスを取得する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Get, Subject = "データベースのデータパス", ErrCode = MethodCode_GetDatabaseFilePath_Internal + ExpErrCode)]
		public BusinessStringResult GetDatabaseFilePath_Internal(string databaseName) {
			BusinessStringResult result = new BusinessStringResult();
			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateDatabaseName(databaseName);
			OpenMasterSession(context, false);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			// データベースの存在を検証
			if (daDatabaseManager.SelectDatabaseCount(databaseName) == 0) {
				SetConstraintError_DatabaseNotFound(result, MethodCode_GetDatabaseFilePath_Internal, databaseName);
				return result;
			}

			result.BusinessValue = daDatabaseManager.GetDataFilePath(databaseName);
			return result;
		}

		/// <summary>
		/// 現在接続しているデータベースサーバーに存在するデータベースのリストを返す。
		/// </summary>
		[MethodException(ExceptionVerbType.Get, Subject = "データベースのリスト", ErrCode = MethodCode_GetAllDatabases_Internal + ExpErrCode)]
		public BusinessEntityResult<List<string>> GetAllDatabases_Internal() {
			BusinessEntityResult<List<string>> result = new BusinessEntityResult<List<string>>();
			BPContext context = CallContextAccessor.GetBPContext();
			OpenMasterSession(context, false);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
			// Opens a new master session and hands the data layer's list straight to Target.
			result.Target = daDatabaseManager.SelectDatabases();
			return result;
		}

		/// <summary>
		/// 接続しているデータベースサーバーで統合認証のみがサポートされているか調べる。
		/// </summary>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Check, Subject = "データベースの統合認証", ErrCode = MethodCode_IsIntegratedSecurityOnly_Internal + ExpErrCode)]
		public bool IsIntegratedSecurityOnly_Internal() {
			BPContext context = CallContextAccessor.GetBPContext();
			OpenMasterSession(context, false);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
			// The data layer returns an int, and only exactly 1 maps to true. Any other value,
			// including 2 or -1, gives false.
			return (daDatabaseManager.IsIntegratedSecurityOnly() == 1);
		}

		/// <summary>
		/// 指定したサーバー構成を変更する。
		/// </summary>
		[MethodException(ExceptionVerbType.Execute, Subject = "サーバー構成変更", ErrCode = MethodCode_Configure_Internal + ExpErrCode)]
		public BusinessResult Configure_Internal(string configName, int configValue) {
			BusinessResult result = new BusinessResult();

			BPContext context = CallContextAccessor.GetBPContext();
			OpenMasterSession(context, false);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			// Only "FileStream" is recognised, in any letter case; any other name returns a
			// successful, empty result. A configValue of 0 disables the feature and any other
			// value, such as 1 or -1, enables it. An unsupported server gives suffix "302".
			if (string.Compare(configName, "FileStream", StringComparison.OrdinalIgnoreCase) == 0) {
				if (daDatabaseManager.FileStreamSupport) {
					if (configValue == 0) {
						daDatabaseManager.EnableFileStream(false);
					} else {
						daDatabaseManager.EnableFileStream(true);
					}
				} else {
					SetConstraintError_FileStreamNotSupported(result, MethodCode_Configure_Internal);
				}
			}

			return result;
		}

		/// <summary>
		/// 指定したデータベース構成を変更する。
		/// </summary>
		[MethodException(ExceptionVerbType.Execute, Subject = "データベース構成変更", ErrCode = MethodCode_ConfigureDatabase_Internal + ExpErrCode)]
		public BusinessIntResult ConfigureDatabase_Internal(string database, string configName, int configValue) {
			BusinessIntResult result = new BusinessIntResult();

			BPContext context = CallContextAccessor.GetBPContext();
			OpenMasterSession(context, false);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			// Only "AutoClose" is recognised, in any letter case, and BusinessValue takes whatever
			// EnableAutoClose returns. Any other name leaves BusinessValue at its default, and the
			// database name is not validated here.
			if (string.Compare(configName, "AutoClose", StringComparison.OrdinalIgnoreCase) == 0) {
				if (configValue == 0) {
					result.BusinessValue = daDatabaseManager.EnableAutoClose(database, false);
				} else {
					result.BusinessValue = daDatabaseManager.EnableAutoClose(database, true);
				}
			}

			return result;
		}

		/// <summary>
		/// 接続しているデータベースサーバー上のリソースを解放します。
		/// </summary>
		[MethodException(ExceptionVerbType.Execute, Subject = "サーバーリソースの解放", ErrCode = MethodCode_CleanupResources_Internal + ExpErrCode)]
		public BusinessResult CleanupResources_Internal() {
			BusinessResult result = new BusinessResult();
			BPContext context = CallContextAccessor.GetBPContext();
			OpenMasterSession(context, false);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
			// Opens a new master session and delegates the cleanup entirely; the result is always
			// returned without an error code.
			daDatabaseManager.CleanupResources();
			return result;
		}

		/// <summary>
		/// サーバーログイン情報を検索する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Find, Subject = "サーバーログイン", ErrCode = MethodCode_FindServerLogins + ExpErrCode)]
		public BIServerLoginResult FindServerLogins(BEServerLoginCondition beCondition) {
			BIServerLoginResult result = new BIServerLoginResult();

			BPContext context = CallContextAccessor.GetBPContext();
			// Reuses an existing connection if there is one. The condition object goes unchecked
			// to SelectServerLogins, and its return becomes ServerLogins.
			OpenMasterSession(context, true);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			result.ServerLogins = daDatabaseManager.SelectServerLogins(beCondition);
			return result;
		}

		/// <summary>
		/// 指定したサーバーログインを作成する。
		/// </summary>
		/// <remarks>
		/// 認証方法および非認証でのブラウズ権限は、統合認証のみをサポートする
		/// データベースサーバーでは指定した値がサポートされていなくても
		/// エラーとなりません。
		/// また、サーバーログインが既に存在する場合も、エラーとなりません。
		/// </remarks>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Create, Subject = "サーバーログイン", ErrCode = MethodCode_CreateServerLogin + ExpErrCode)]
		public BusinessResult CreateServerLogin(BEServerLogin beServerLogin) {
			// Runs up to three independent steps in order: add the login if it is missing, grant
			// sysadmin unless MinimumAuthority is set, and change the default database if one is
			// given. A DA return value of 1 in any step throws TormetoBCException.
			BusinessResult result = new BusinessResult();

			BPContext context = CallContextAccessor.GetBPContext();
			OpenMasterSession(context, false);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			// SQL Azure を想定した対処
			if (beServerLogin != null && beServerLogin.WindowsCertification && !daDatabaseManager.WindowsCertificationSupport) {
				// A Windows-authenticated login on a server without Windows certification support
				// returns success and changes nothing. This check runs before validation, so a
				// null beServerLogin falls through and is rejected by ValidateServerLogin.
				return result;
			}

			// 引数の検証
			ValidateServerLogin(beServerLogin);
			string loginName = beServerLogin.Name;

			// サーバーログインの作成
			int resultNo;
			// The login is added only when the count is zero or less. An existing login skips
			// straight to the role and default-database steps, which is why a duplicate does not
			// cause an error.
			if (daDatabaseManager.SelectServerLoginCount(loginName) <= 0) {
				try {
					// Known exception types map to soft errors: a password rule violation gives
					// suffix "500" and missing authority gives "501". In both cases the message is
					// returned without running the later steps.
					resultNo = daDatabaseManager.AddServerLogin(beServerLogin);
				} catch (PasswordConstraintException pwcEx) {
					result.ErrorCode = MethodCode_CreateServerLogin + "500";
					result.ErrorMessage = pwcEx.Message;
					return result;
				} catch (DatabaseAuthorityException authEx) {
					result.ErrorCode = MethodCode_CreateServerLogin + "501";
					result.ErrorMessage = authEx.Message;
					return result;
				} catch (Exception ex) {
					// Walks the entire InnerException chain and keeps the last DbException it
					// meets, which is the innermost one. For a wrapper around DbException A around
					// DbException B, B's message is returned with suffix "600". With no
					// DbException anywhere, `throw;` rethrows the original exception.
					Exception dbEx = null;
					Exception loopEx = ex;
					do {
						if (loopEx is System.Data.Common.DbException) {
							dbEx = loopEx;
						}
						loopEx = loopEx.InnerException;
					} while (loopEx != null);
					if (dbEx == null) {
						throw;
					}
					result.ErrorCode = MethodCode_CreateServerLogin + "600";
					result.ErrorMessage = dbEx.Message;
					return result;
				}
				// The add step is treated as failed only when the data layer returns exactly 1,
				// and then it throws rather than reporting a soft error.
				if (resultNo == 1) {
					throw new TormetoBCException(string.Format("指定されたサーバーログイン '{0}' の追加に失敗しました。", loginName));
				}
			}

			// 管理者権限の設定
			if (!beServerLogin.MinimumAuthority && daDatabaseManager.SelectServerLoginAdmin(loginName) == 0) {
				// The sysadmin role is granted only when MinimumAuthority is false and
				// SelectServerLoginAdmin returns 0. Any other count skips the grant.
				string serverRoleAdmin = "sysadmin";
				resultNo = daDatabaseManager.AddServerRole(loginName, serverRoleAdmin);
				if (resultNo == 1) {
					throw new TormetoBCException(string.Format("サーバーログイン '{0}' に {1} サーバーロールを付与できませんでした。", loginName, serverRoleAdmin));
				}
			}

			// 既定のデータベースの設定
			if (!string.IsNullOrEmpty(beServerLogin.DefaultDatabase)) {
				// Skipped when DefaultDatabase is null or empty; otherwise a DA return of 1
				// throws.
				resultNo = daDatabaseManager.ChangeDefaultDatabase(loginName, beServerLogin.DefaultDatabase);
				if (resultNo == 1) {
					throw new TormetoBCException(string.Format("サーバーログイン '{0}' の既定のデータベースを変更できませんでした。", loginName));
				}
			}

			return result;
		}

		/// <summary>
		/// 指定したサーバーログインを削除する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Erase, Subject = "サーバーログイン", ErrCode = MethodCode_DropServerLogin + ExpErrCode)]
		public BusinessResult DropServerLogin(BEServerLogin beServerLogin) {
			BusinessResult result = new BusinessResult();

			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateServerLogin(beServerLogin);
			OpenMasterSession(context, false);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			// A login that does not exist is a silent success. The WindowsCertification flag is
			// passed through so the data layer can choose how to drop the login.
			int count = daDatabaseManager.SelectServerLoginCount(beServerLogin.Name);
			if (0 < count) {
				int resultNo = daDatabaseManager.DropServerLogin(beServerLogin.Name, beServerLogin.WindowsCertification);
				if (resultNo == 1) {
					throw new TormetoBCException(string.Format("サーバーログイン '{0}' を削除できませんでした。", beServerLogin.Name));
				}
			}
			return result;
		}

		/// <summary>
		/// 指定したサーバーログインに対する、指定したデータベースのデータベースユーザーを作成する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Create, Subject = "データベースユーザー", ErrCode = MethodCode_CreateDatabaseUser_Internal + ExpErrCode)]
		[Obsolete("現時点で、このメソッドはまだ実装されていません。", true)]
		public BusinessResult CreateDatabaseUser_Internal(string databaseName, string databaseUser) {
			BusinessResult result = new BusinessResult();
			return result;
		}

		/// <summary>
		/// 指定したサーバーログインに対する、指定したデータベースのデータベースユーザーを削除する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Erase, Subject = "データベースユーザー", ErrCode = MethodCode_DropDatabaseUser_Internal + ExpErrCode)]
		[Obsolete("現時点で、このメソッドはまだ実装されていません。", true)]
		public BusinessResult DropDatabaseUser_Internal(string databaseName, string databaseUser) {
			BusinessResult result = new BusinessResult();
			return result;
		}

		/// <summary>
		/// 指定したデータベースの所有者となっているサーバーログイン名を取得する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Get, Subject = "データベース所有者", ErrCode = MethodCode_GetDatabaseOwner_Internal + ExpErrCode)]
		public BusinessStringResult GetDatabaseOwner_Internal(string databaseName) {
			BusinessStringResult result = new BusinessStringResult();
			// SelectDatabaseOwner takes no name and reads from whichever database the lambda runs
			// in, so it depends on the switch made by ExecuteInNullOrChangedDatabase.
			ExecuteInNullOrChangedDatabase(result, databaseName, MethodCode_GetDatabaseOwner_Internal, () => {
				DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
				result.BusinessValue = daDatabaseManager.SelectDatabaseOwner();
			});
			return result;
		}

		/// <summary>
		/// 指定したデータベースの所有者を指定したサーバーログイン名に変更する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Change, Subject = "データベース所有者", ErrCode = MethodCode_ChangeDatabaseOwner_Internal + ExpErrCode)]
		public BusinessResult ChangeDatabaseOwner_Internal(string databaseName, string serverLoginName) {
			BusinessResult result = new BusinessResult();
			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateServerLoginName(serverLoginName);
			ExecuteInNullOrChangedDatabase(result, databaseName, MethodCode_ChangeDatabaseOwner_Internal, () => {
				DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

				// サーバーログインの存在を検証
				if (daDatabaseManager.SelectServerLoginCount(serverLoginName) != 1) {
					throw new TormetoBCException(string.Format("指定されたサーバーログイン名 '{0}' は存在しません。", serverLoginName));
				}

				// ChangeDatabaseOwner takes only the login and acts on the current context
				// database. The error message therefore reports context.DatabaseName, which is the
				// switched-to database.
				int daResultNo = daDatabaseManager.ChangeDatabaseOwner(serverLoginName);
				if (daResultNo == 1) {
					throw new TormetoBCException(string.Format("データベース '{0}' の所有者を '{1}' に変更できませんでした。", context.DatabaseName, serverLoginName));
				}
			});
			return result;
		}

		/// <summary>
		/// 指定したデータベースのテーブルを全部削除する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Erase, Subject = "データベーステーブル", ErrCode = MethodCode_DropAllTables_Internal + ExpErrCode)]
		public BusinessResult DropAllTables_Internal(string databaseName) {
			// A null filter makes the shared predicate match every table, so this drops all
			// foreign keys and then all tables of the database.
			return DropTables_Internal(databaseName, null);
		}

		/// <summary>
		/// 指定したデータベースのテーブルを全部削除する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Erase, Subject = "データベーステーブル", ErrCode = MethodCode_DropTables_Internal + ExpErrCode)]
		public BusinessResult DropTables_Internal(string databaseName, List<string> targetTableNames) {
			BusinessResult result = new BusinessResult();
			// Drops in two passes inside the optionally switched database: first the foreign keys
			// that involve a target table, then the target tables themselves. Dropping the keys
			// first keeps a referenced table from blocking its own drop.
			ExecuteInNullOrChangedDatabase(result, databaseName, MethodCode_DropAllTables_Internal, () => {
				DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

				// A null or empty list matches everything; otherwise names must match whole names,
				// ignoring case. With ["Orders"], "ORDERS" matches but "OrdersArchive" does not.
				Func<string, bool> isTargetTable = name => {
					if (targetTableNames == null || targetTableNames.Count <= 0) {
						return true;
					}
					return (targetTableNames.Exists(x => string.Compare(x, name, StringComparison.OrdinalIgnoreCase) == 0));
				};

				// 依存しているテーブルがあるのは、まずい
				DataSet dsKeys = daDatabaseManager.SelectAllForeignKeys();
				// A key is dropped when either table in the row is a target. Keys linking a kept
				// table to a dropped one are therefore removed as well, while keys between two
				// kept tables stay.
				foreach (DataRow dr in dsKeys.Tables[0].Rows) {
					// The column values are trimmed before the predicate compares them. Casting a
					// DBNull value to string would throw InvalidCastException.
					string targetTable = ((string)dr["TargetTable"]).Trim();
					string referenceTable = ((string)dr["ReferenceTable"]).Trim();
					string referenceKey = ((string)dr["ReferenceKey"]).Trim();

					if (isTargetTable(targetTable) || isTargetTable(referenceTable)) {
						daDatabaseManager.DropConstraint(referenceTable, referenceKey);
					}
				}

				// テーブルを全部削除
				foreach (string tableName in daDatabaseManager.SelectAllTables()) {
					// The table list is read after the key pass, and each table the predicate
					// accepts is dropped in the order SelectAllTables returns.
					if (isTargetTable(tableName)) {
						daDatabaseManager.DropTable(tableName);
					}
				}
			});
			return result;
		}

		/// <summary>
		/// 指定したテーブルを削除する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Erase, Subject = "データベーステーブル", ErrCode = MethodCode_DropTable_Internal + ExpErrCode)]
		public BusinessResult DropTable_Internal(string tableName) {
			// Opens no session of its own, so it needs an existing connection. A missing table
			// throws instead of setting a soft error.
			BusinessResult result = new BusinessResult();
			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateTableName(tableName);
			ValidateInConnection(context);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			if (!daDatabaseManager.ExistTable(tableName)) {
				throw new TormetoBCException(string.Format("指定されたテーブル '{0}' は存在しません。", tableName));
			}
			daDatabaseManager.DropTable(tableName);
			return result;
		}

		/// <summary>
		/// 指定したデータベースのテーブルの存在を調べる。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Check, Subject = "データベーステーブルの存在", ErrCode = MethodCode_ExistTable_Internal + ExpErrCode)]
		public bool ExistTable_Internal(string tableName) {
			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateTableName(tableName);
			// Requires an existing connection and runs against the current database only; there is
			// no database switch.
			ValidateInConnection(context);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			return daDatabaseManager.ExistTable(tableName);
		}

		/// <summary>
		/// 指定したデータベースのテーブルの存在を調べる。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Check, Subject = "データベーステーブルの存在", ErrCode = MethodCode_ExistTables_Internal + ExpErrCode)]
		public bool ExistTables_Internal(List<string> tableNames) {
			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateTableNames(tableNames);
			ValidateInConnection(context);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			return daDatabaseManager.ExistTables(tableNames);
		}

		/// <summary>
		/// 指定した複数のデータベースのいずれかにテーブルが存在するか調べる。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Check, Subject = "データベーステーブルの存在", ErrCode = MethodCode_ExistTableInDatabases_Internal + ExpErrCode)]
		internal List<string> ExistTableInDatabases_Internal(string tableName, List<string> databases) {
			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateTableName(tableName);
			ValidateInConnection(context);
			// A null or empty database list returns an empty list without touching the data layer,
			// but only after the table name and connection checks have passed.
			if (databases == null || databases.Count <= 0) {
				return new List<string>();
			}
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			Dictionary<string, int> dbsts = daDatabaseManager.SelectDatabaseStates();
			// Keeps only names that appear in the state map with value 0. With states {A:0, B:6}
			// and input [A, B, C], only [A] is searched, since C is missing from the map.
			databases = Linq.ToList(Linq.Where(databases, x => dbsts.ContainsKey(x) && dbsts[x] == 0));

			return daDatabaseManager.ExistTableInDatabases(tableName, databases);
		}

		/// <summary>
		/// 指定したデータベース内のすべてのテーブルのインデックスを再構築する。ただし、接続先データベースの方は、変更されない。
		/// </summary>
		/// <remarks>
		/// 指定した値が空文字列や null の場合は、接続先データベースをもって処理が行われる。
		/// 指定したデータベースに接続できる場合のみ、処理が行われる。
		/// </remarks>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Execute, Subject = "テーブルインデックスの再構築", ErrCode = MethodCode_ReindexTable + ExpErrCode)]
		public BusinessResult ReindexTable(string databaseName, string tableName) {
			BusinessResult result = new BusinessResult();
			// A table that does not exist is skipped silently, and the result stays free of
			// errors.
			ExecuteInNullOrChangedDatabase(result, databaseName, MethodCode_ReindexTable, () => {
				DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
				if (daDatabaseManager.ExistTable(tableName)) {
					daDatabaseManager.ReindexTable(tableName);
				}
			});
			return result;
		}

		/// <summary>
		/// 指定したデータベース内のテーブルの統計情報を更新する。
		/// </summary>
		/// <remarks>
		/// 指定した値が空文字列や null の場合は、接続先データベースをもって処理が行われる。
		/// 指定したデータベースに接続できる場合のみ、処理が行われる。
		/// </remarks>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Execute, Subject = "テーブル統計情報の更新", ErrCode = MethodCode_UpdateTableStatistics + ExpErrCode)]
		public BusinessResult UpdateTableStatistics(string databaseName, string tableName) {
			BusinessResult result = new BusinessResult();
			// As with reindexing, statistics are updated only when the table exists in the target
			// database; otherwise nothing happens.
			ExecuteInNullOrChangedDatabase(result, databaseName, MethodCode_UpdateTableStatistics, () => {
				DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
				if (daDatabaseManager.ExistTable(tableName)) {
					daDatabaseManager.UpdateStatistics(tableName);
				}
			});
			return result;
		}

		/// <summary>
		/// 指定したテーブルの列内値のうち指定させたパターンに一致するものを置換する。
		/// </summary>
		/// <param name="replaceValue">
		/// 置換後の値を指定する。
		/// null または空文字列を指定すると、対象となる文字列は削除される（置換後の値が空文字列となる）。
		/// </param>
		/// <returns>
		/// 置換が行われた件数。
		/// </returns>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.BatchModify, Subject = "テーブル列の値", ErrCode = MethodCode_ReplaceColumnValue_Internal + ExpErrCode)]
		public BusinessIntResult ReplaceColumnValue_Internal(string tableName, string columnName, string searchPattern, string replaceValue) {
			// Column and pattern are required, while a null replaceValue becomes "", which deletes
			// the matched text. BusinessValue is the count the data layer returns.
			BusinessIntResult result = new BusinessIntResult();

			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateTableName(tableName);
			if (string.IsNullOrEmpty(columnName)) {
				throw new TormetoBCException("置換したいテーブル列が指定されていません。");
			}
			if (string.IsNullOrEmpty(searchPattern)) {
				throw new TormetoBCException("置換したいテーブル列の値に対する検索文字列パターンが指定されていません。");
			}
			ValidateInConnection(context);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			result.BusinessValue = daDatabaseManager.UpdateByReplace(tableName, columnName, searchPattern, (replaceValue ?? string.Empty));
			return result;
		}

		/// <summary>
		/// 指定したデータベース内のテーブルの空き領域（データサイズ）を縮小する。
		/// </summary>
		/// <remarks>
		/// 指定した値が空文字列や null の場合は、接続先データベースをもって処理が行われる。
		/// 指定したデータベースに接続できる場合のみ、処理が行われる。
		/// </remarks>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Execute, Subject = "テーブルデータサイズの圧縮", ErrCode = MethodCode_ShrinkTable + ExpErrCode)]
		public BusinessResult ShrinkTable(string databaseName, string tableName) {
			BusinessResult result = new BusinessResult();
			// Shrinks only an existing table in the optionally switched database; a missing table
			// is skipped silently.
			ExecuteInNullOrChangedDatabase(result, databaseName, MethodCode_ShrinkTable, () => {
				DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
				if (daDatabaseManager.ExistTable(tableName)) {
					daDatabaseManager.ShrinkTable(tableName);
				}
			});
			return result;
		}

		/// <summary>
		/// 指定したデータベース内のトランザクションログの空き領域を縮小する。
		/// </summary>
		/// <remarks>
		/// 指定した値が空文字列や null の場合は、接続先データベースをもって処理が行われる。
		/// 指定したデータベースに接続できる場合のみ、処理が行われる。
		/// </remarks>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Execute, Subject = "トランザクションログの圧縮", ErrCode = MethodCode_ShrinkTransactionLog + ExpErrCode)]
		public BusinessResult ShrinkTransactionLog(string databaseName) {
			BusinessResult result = new BusinessResult();
			ExecuteInNullOrChangedDatabase(result, databaseName, MethodCode_ShrinkTransactionLog, () => {
				DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
				// Runs in the optionally switched database and needs no table name.
				daDatabaseManager.ShrinkTransactionLog();
			});
			return result;
		}

		/// <summary>
		/// スクリプトファイルカタログからスクリプトファイル件数を取得する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Find, Subject = "スクリプトファイルカタログ", ErrCode = MethodCode_FindScriptCount_Internal + ExpErrCode)]
		public BusinessIntResult FindScriptCount_Internal(string catalogFilePath, string filter) {
			// Loads the catalog and counts entries matching filter, with no old filter and no
			// table restriction. Nothing is executed and no session is needed.
			BusinessIntResult result = new BusinessIntResult();

			XmlDocument doc = new XmlDocument();
			string catalogFile = ScriptUtility.GetCatalogFile(catalogFilePath);
			ScriptUtility.LoadCatalogDocument(doc, catalogFile);
			List<BEDatabaseScriptCondition> beScripts = ScriptUtility.FindScriptFiles(doc, null, filter, null);

			result.BusinessValue = beScripts.Count;
			return result;
		}

		/// <summary>
		/// スクリプトファイルカタログからスクリプトファイル一覧を取得する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Find, Subject = "スクリプトファイルカタログ", ErrCode = MethodCode_FindScriptFiles_Internal + ExpErrCode)]
		public List<BEDatabaseScriptCondition> FindScriptFiles_Internal(BEDatabaseScriptFindCondition beCondition) {
			// Validates the condition first, then filters by Filter and TargetTable.
			ValidateScriptFindCondition(beCondition);

			XmlDocument doc = new XmlDocument();
			string catalogFile = ScriptUtility.GetCatalogFile(beCondition.CatalogFilePath);
			ScriptUtility.LoadCatalogDocument(doc, catalogFile);
			List<BEDatabaseScriptCondition> beScripts = ScriptUtility.FindScriptFiles(doc, null, beCondition.Filter, beCondition.TargetTable);
			// When AddinId is set, every returned entry is stamped with that id and with the
			// catalog file's directory.
			if (!string.IsNullOrEmpty(beCondition.AddinId)) {
				// スクリプトを実行したアドインのIDを設定する
				foreach (var ele in beScripts) {
					ele.AddinId = beCondition.AddinId;
					ele.AddinScriptDirectory = System.IO.Path.GetDirectoryName(beCondition.CatalogFilePath);
				}
			}
			return beScripts;
		}

		/// <summary>
		/// スクリプトファイルカタログをもとにスクリプトを実行する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Execute, Subject = "スクリプトファイルカタログ", ErrCode = MethodCode_ExecuteScriptFiles_Internal + ExpErrCode)]
		public BusinessResult ExecuteScriptFiles_Internal(string databaseName, string catalogFilePath, string oldFilter, string newFilter) {
			// The public entry point passes a null targetOperation, so IsExecutionTarget applies
			// only the table-state rules and both command files and SQL files are eligible.
			return ExecuteScriptFilesCore(MethodCode_ExecuteScriptFiles_Internal, databaseName, catalogFilePath, oldFilter, newFilter, null);
		}

		/// <summary>
		/// スクリプトファイルカタログをもとにスクリプトを実行する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Execute, Subject = "スクリプトファイルカタログ", ErrCode = MethodCode_ExecuteScriptFilesByOperation_Internal + ExpErrCode)]
		internal BusinessResult ExecuteScriptFilesByOperation_Internal(string databaseName, string catalogFilePath, string oldFilter, string newFilter, string targetOperation) {
			// Passes a targetOperation through, which narrows both the entries selected and the
			// kinds of file that are run.
			return ExecuteScriptFilesCore(MethodCode_ExecuteScriptFilesByOperation_Internal, databaseName, catalogFilePath, oldFilter, newFilter, targetOperation);
		}

		private BusinessResult ExecuteScriptFilesCore(
			string methodCode,
			string databaseName,
			string catalogFilePath,
			string oldFilter,
			string newFilter,
			string targetOperation) {

			// Everything runs inside ExecuteInNullOrChangedDatabase, so every script executes
			// against the switched database and the original one is restored even after a failure.
			BusinessResult result = new BusinessResult();
			BPContext context = CallContextAccessor.GetBPContext();
			ExecuteInNullOrChangedDatabase(result, databaseName, methodCode, () => {
				string catalogFile = ScriptUtility.GetCatalogFile(catalogFilePath);

				XmlDocument doc = new XmlDocument();
				ScriptUtility.LoadCatalogDocument(doc, catalogFile);
				// Selects entries using both filters. The selection is done once, so the execution
				// order follows the list FindScriptFiles returns.
				List<BEDatabaseScriptCondition> beScripts = ScriptUtility.FindScriptFiles(doc, oldFilter, newFilter, null);

				// When nothing matches, the method returns a successful, untouched result.
				if (beScripts.Count == 0) {
					return;
				}

				// A single runner and a single DA manager serve the whole loop. The runner is
				// given the catalog directory and the full entry list, even though each entry is
				// still filtered individually below.
				var commandRunner = new DbCommandRunner(new DbCommandFileCatalog(Path.GetDirectoryName(catalogFile), beScripts));
				var adm = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

				foreach (BEDatabaseScriptCondition beScript in beScripts) {
					if (!IsExecutionTarget(targetOperation, beScript, adm)) {
						continue;
					}

					string scriptFile = Path.Combine(Path.GetDirectoryName(catalogFile), beScript.FileName);
					// Command files are always handed to the runner together with targetOperation.
					// Plain SQL files run only when targetOperation is empty or contains a dot, so
					// "AreaConvert.InitialData" runs both kinds while an operation without a dot
					// runs only command files.
					if (DbCommandFileCatalog.IsDbCommandFile(scriptFile)) {
						BusinessResult rec = commandRunner.ExecuteFile(scriptFile, targetOperation, beScript.FileName);
						// The first failure stops the loop, and InnerResult keeps the failing
						// result. Suffix "500" marks a failed command file and "501" a failed SQL
						// file, giving for example "BCDBM610500".
						if (rec.Status == BusinessStatus.ERROR) {
							result.InnerResult = rec;
							result.ErrorCode = methodCode + "500";
							result.ErrorMessage = string.Format("データベースコマンドファイル '{0}' の実行に失敗しました。", beScript.FileName);
							break;
						}
					} else if (string.IsNullOrEmpty(targetOperation) || targetOperation.Contains(".")) {
						BusinessIntResult br = ExecuteScriptFile_Internal(scriptFile, beScript);
						if (br.Status == BusinessStatus.ERROR) {
							result.InnerResult = br;
							result.ErrorCode = methodCode + "501";
							result.ErrorMessage = string.Format("スクリプトファイル '{0}' の実行に失敗しました。", beScript.FileName);
							break;
						}
					}
				}
			});
			return result;
		}

		// アップグレード時のスクリプト実行条件を判定する。
		private bool IsExecutionTarget(string targetOperation, BEDatabaseScriptCondition beCondition, DADatabaseManager daDatabaseManager) {

			// 実行条件による制約
			if (!string.IsNullOrEmpty(targetOperation)) {
				// With a non-empty targetOperation, "AreaConvert.InitialData" in any case admits
				// only entries that have the OnceReleaseUpgrade flag, and those go on to the table
				// checks. Any other non-empty operation returns true at once and skips the table
				// checks.
				if (string.Compare(targetOperation, "AreaConvert.InitialData", StringComparison.OrdinalIgnoreCase) == 0) {
					if ((beCondition.Options & DatabaseScriptOptions.OnceReleaseUpgrade) == 0) {
						return false;
					}
				} else {
					return true;
				}
			}

			// テーブルの状態による制約
			if (string.IsNullOrEmpty(beCondition.TargetTable) || beCondition.Behavior == DatabaseScriptBehavior.NOTHING) {
				// An entry with no target table, or with behaviour NOTHING, always runs.
				return true;
			}
			string tableName = beCondition.TargetTable;
			DatabaseScriptBehavior behavior = beCondition.Behavior;
			// Table existence is checked once and drives the rules: DEPENDS is skipped when the
			// table exists, IFEXISTS when it is missing, and the two DATAEXISTS behaviours when
			// the table is missing or already has data. For example, DATAEXISTS on an existing
			// empty table runs.
			bool existTable = daDatabaseManager.ExistTable(tableName);
			if (existTable) {
				if (behavior == DatabaseScriptBehavior.DEPENDS) {
					// テーブルがあるなら不要
					return false;
				}
			} else {
				if (behavior == DatabaseScriptBehavior.IFEXISTS) {
					// テーブルがないなら不要
					return false;
				}
			}
			if (behavior == DatabaseScriptBehavior.DATAEXISTS || behavior == DatabaseScriptBehavior.DEPENDS_AND_DATAEXISTS) {
				// テーブルがない、またはテーブルデータがあるなら不要
				BPContext context = CallContextAccessor.GetBPContext();
				string appid = null;
				// Only DEPENDS_AND_DATAEXISTS passes the context AppId to the data check; plain
				// DATAEXISTS passes null.
				if (behavior == DatabaseScriptBehavior.DEPENDS_AND_DATAEXISTS) {
					appid = context.AppId;
				}
				if (!existTable || daDatabaseManager.ExistTableData(tableName, appid)) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// スクリプトファイルを実行する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Execute, Subject = "スクリプトファイル", ErrCode = MethodCode_ExecuteScriptFile_Internal + ExpErrCode)]
		public BusinessIntResult ExecuteScriptFile_Internal(string scriptFileName, BEDatabaseScriptCondition beCondition) {
			// Checks that the file exists first. The using block disposes the reader after the
			// stream has run, including when execution throws.
			ScriptUtility.ValidateFileExist(scriptFileName, "スクリプトファイル");

			using (StreamReader sr = new StreamReader(scriptFileName)) {
				return ExecuteScriptStream_Internal(sr, beCondition);
			}
		}

		/// <summary>
		/// テキスト ストリームからスクリプトを実行する。
		/// </summary>
		/// <param name="scriptReader">スクリプトが格納された TextReader を指定する。</param>
		/// <param name="beCondition">スクリプト実行条件を指定する。</param>
		/// <returns>影響を受けた行の数がセットされた BusinessIntResult。</returns>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Execute, Subject = "スクリプトファイル", ErrCode = MethodCode_ExecuteScriptStream_Internal + ExpErrCode)]
		public BusinessIntResult ExecuteScriptStream_Internal(TextReader scriptReader, BEDatabaseScriptCondition beCondition) {
			// Requires an open connection and runs the script as a series of batches.
			// BusinessValue ends as the sum of the affected-row counts returned for every batch.
			BusinessIntResult result = new BusinessIntResult();

			BPContext context = CallContextAccessor.GetBPContext();

			// 引数の検証
			ValidateScriptSource(scriptReader);
			ValidateInConnection(context);
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			bool autoNewId = false;
			bool autoAppId = false;
			var replaceState = new ScriptReplaceIdState();
			// Placeholder replacement needs both a TargetTable and AutoNewId, while AutoAppId
			// works on its own. A null beCondition disables both. The one replaceState object is
			// shared by every batch of this stream.
			if (beCondition != null) {
				if (!string.IsNullOrEmpty(beCondition.TargetTable) && beCondition.AutoNewId) {
					autoNewId = true;
					replaceState.TableName = beCondition.TargetTable;
					replaceState.AddRefTables(beCondition.RefTargetTables);
				}
				autoAppId = beCondition.AutoAppId;
			}

			// An empty buffer is skipped. Id placeholders are replaced before @appid, the batch is
			// executed, its count is added to the total, and the buffer is cleared for the next
			// batch.
			Action<StringBuilder> execute = s => {
				if (0 < s.Length) {
					string script = s.ToString();
					if (autoNewId) {
						script = ReplaceIdParameter(script, replaceState);
					}
					if (autoAppId) {
						script = ReplaceAppIdParameter(script);
					}
					result.BusinessValue += daDatabaseManager.ExecuteScript(script);
					s.Length = 0;
				}
			};

			StringBuilder sb = new StringBuilder();

			for (string line = scriptReader.ReadLine() ; line != null ; line = scriptReader.ReadLine()) {
				// Only trailing whitespace is trimmed, so "GO  " acts as a separator but "  GO"
				// stays in the batch as text. Blank lines are dropped.
				line = line.TrimEnd();
				if (string.Compare(line, "GO", StringComparison.OrdinalIgnoreCase) == 0) {
					// まず、GOというキーワードに遭遇したら実行
					execute(sb);
				} else if (!string.IsNullOrEmpty(line)) {
					// 空行でない場合
					if (line.EndsWith(";")) {
						// 行末に ; を見つけたら、単独行に分離した文を作る。
						sb.AppendLine(line.Substring(0, line.Length - 1));
						// A line-ending semicolon is moved onto its own line, so "UPDATE T SET
						// A=1;" is added as "UPDATE T SET A=1" followed by ";". A semicolon in the
						// middle of a line is left alone.
						sb.AppendLine(";");
					} else {
						sb.AppendLine(line);
					}
				}
			}

			// ファイルの末尾に来て溜まっているなら実行
			execute(sb);

			// By now the text after the last GO has also been executed, so the total includes the
			// final batch.
			return result;
		}

		private class ScriptReplaceIdState {
			public string TableName { get; set; }
			public Dictionary<string, int> MaxRefTableIds { get; set; }
			public bool RefFixed { get; set; }
			public ScriptReplaceIdState() {
				MaxRefTableIds = new Dictionary<string, int>();
			}
			public void AddRefTables(Dictionary<string, int> refTables) {
				if (refTables != null) {
					foreach (var ent in refTables) {
						// Copies the caller's entries into this object's own dictionary. Because
						// the target starts empty and the source keys are unique, Add cannot meet
						// a duplicate key.
						MaxRefTableIds.Add(ent.Key, ent.Value);
					}
				}
			}
			public bool ExistsRefTables() {
				return Linq.Any(MaxRefTableIds);
			}
		}

		private string ReplaceIdParameter(string script, ScriptReplaceIdState replaceIdState) {
			int lastId = 0;
			int newId = 0;

			// 一時的な列名@newid、直前に生成した@newid値を意味する@id、
			// 連結テーブルの特定のキー列を参照する@refid{Xxxx}
			// を、実値に置換して実行
			int numOfNewId = Regex.Matches(script, "@newid", RegexOptions.IgnoreCase).Count;
			DAIdGenerator idgen = new DAIdGenerator();

			// 参照IDパラメータ
			List<string> refIdParameters = new List<string>();

			// 参照すべき最大IDの更新
			if (replaceIdState.ExistsRefTables()) {
				Dictionary<string, int> peekIds = new Dictionary<string, int>();
				foreach (var ent in replaceIdState.MaxRefTableIds) {
					string tableName = ent.Key;
					// Peeks only for entries whose value is zero or less and only before RefFixed
					// is set; positive values from the caller are used as they are. The results go
					// into peekIds because writing to the dictionary during the foreach would
					// throw InvalidOperationException.
					if (ent.Value <= 0 && !replaceIdState.RefFixed) {
						// 初回または参照リストが変化したら値を取得する。
						// 変化しなければ採番される限りそのままでいい。
						// ここの処理はSELECTのみなのでセッションID管理は関与しない。
						peekIds[tableName] = idgen.Peek(tableName);
					}
					// The doubled braces are escaped literals, so table "Customer" gives the
					// parameter "@refid{Customer}". Every reference table gets a parameter,
					// whether or not it was peeked.
					refIdParameters.Add(string.Format("{0}{{{1}}}", "@refid", tableName));
				}
				foreach (var ent in peekIds) {
					replaceIdState.MaxRefTableIds[ent.Key] = ent.Value;
				}
				// Set after the first batch that has reference tables, so later batches of the
				// same stream keep the same @refid values.
				replaceIdState.RefFixed = true;
			}

			// 新しい値
			newId = idgen.NewInCurrentSession(replaceIdState.TableName, numOfNewId);
			// lastId starts one below the first reserved id. With a block starting at 100, "@id
			// @newid @id @newid @id" becomes 99, 100, 100, 101, 101.
			lastId = newId - 1;

			MatchEvaluator evt = m => {
				// @newid returns the next reserved id and records it as lastId; @id repeats the
				// most recent value.
				if (string.Compare(m.Value, "@newid", StringComparison.OrdinalIgnoreCase) == 0) {
					// 取得した値を戻す
					lastId = newId;
					return (newId++).ToString();
				} else if (string.Compare(m.Value, "@id", StringComparison.OrdinalIgnoreCase) == 0) {
					return lastId.ToString();
				} else {
					// The matched text is compared with the parameter list ignoring case. The
					// table name is then cut from the list entry itself, so the dictionary lookup
					// uses the key's original spelling.
					string refIdParam = Linq.FirstOrDefault(refIdParameters, p => string.Compare(m.Value, p, StringComparison.OrdinalIgnoreCase) == 0);
					if (refIdParam != null) {
						string refTable = refIdParam.Substring("@refid".Length).TrimStart('{').TrimEnd('}');
						int refId = replaceIdState.MaxRefTableIds[refTable];
						return refId.ToString();
					} else {
						return m.Value;
					}
				}
			};

			// Reference parameters are added to the alternation only when reference tables exist;
			// otherwise only @newid and @id are replaced.
			string pattern = "@newid|@id";
			if (0 < refIdParameters.Count) {
				pattern = pattern + "|" + string.Join("|", refIdParameters.ToArray());
			}
			return Regex.Replace(script, pattern, evt, RegexOptions.IgnoreCase);
		}

		private string ReplaceAppIdParameter(string script) {
			BPContext context = CallContextAccessor.GetBPContext();
			// Replaces every @appid, in any case, with the context AppId; the context is read
			// afresh for each batch.
			return Regex.Replace(script, "@appid", m => {
				return context.AppId;
			}, RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// データベースコマンドファイルを実行する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Execute, Subject = "データベースコマンドファイル", ErrCode = MethodCode_ExecuteDbCommands_Internal + ExpErrCode)]
		public BusinessResult ExecuteDbCommands_Internal(string dbCommandFilePath, string targetOperation) {
			// Requires an open connection. The runner is built without a catalog and given no
			// display name, so only the file at dbCommandFilePath is run, filtered by
			// targetOperation.
			ValidateInConnection(CallContextAccessor.GetBPContext());
			DbCommandRunner dbCommandRunner = new DbCommandRunner(null);
			return dbCommandRunner.ExecuteFile(dbCommandFilePath, targetOperation, null);
		}

		/// <summary>
		/// データベースコマンドファイル内テーブル名リストを取得する
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Find, Subject = "データベースコマンドファイル", ErrCode = MethodCode_FindAllTablesInDbCommands_Internal + ExpErrCode)]
		internal BusinessResult<List<string>> FindAllTablesInDbCommands_Internal(string catalogFilePath, string filter) {
			// Delegates to ScriptUtility with no session check and wraps its list as
			// BusinessValue.
			return new BusinessResult<List<string>>() {
				BusinessValue = ScriptUtility.FindAllTablesInDbCommands(catalogFilePath, filter)
			};
		}

		/// <summary>
		/// データベーススキーマを読み込む。
		/// </summary>
		[MethodException(ExceptionVerbType.Get, Subject = "データベーススキーマ", ErrCode = MethodCode_LoadSchemaToCache_Internal + ExpErrCode)]
		internal BusinessResult LoadSchemaToCache_Internal() {
			BusinessResult result = new BusinessResult();
			BPContext context = CallContextAccessor.GetBPContext();

			// Builds a new cache each time and fetches the column schema only when at least one
			// table exists.
			DatabaseSchemaCache cache = new DatabaseSchemaCache();
			var adm = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
			int numOfTables = cache.AddTables(adm.SelectAllTables());
			if (0 < numOfTables) {
				DataSet schema = adm.SelectAllTableSchema();
				cache.AddTableSchema(schema);
			}
			// Replaces any earlier cache stored under "DatabaseSchema"; ClearSchemaCache_Internal
			// removes that same key.
			context.Cache["DatabaseSchema"] = cache;

			return result;
		}

		/// <summary>
		/// データベーススキーマをクリアする。
		/// </summary>
		[MethodException(ExceptionVerbType.Erase, Subject = "データベーススキーマ", ErrCode = MethodCode_ClearSchemaCache_Internal + ExpErrCode)]
		internal void ClearSchemaCache_Internal() {
			BPContext context = CallContextAccessor.GetBPContext();
			// The key is checked first, so clearing works whether or not a schema was ever loaded.
			if (context.Cache.ContainsKey("DatabaseSchema")) {
				context.Cache.Remove("DatabaseSchema");
			}
		}

		/// <summary>
		/// 接続中のデータベース内のすべてのテーブルを対象に、ディスクスペースの総計を算出する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Calc, Subject = "データベースサイズ", ErrCode = MethodCode_CalculateSize + ExpErrCode)]
		long IBCDatabaseManagerInternal.CalculateSize_Internal() {
			// Requires an open connection and returns the data layer's figure for the current
			// database unchanged.
			ValidateInConnection(CallContextAccessor.GetBPContext());
			var adm = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
			return adm.CalculateDbSize();
		}

		/// <summary>
		/// 接続中のデータベースサーバー上にある複数のデータベースを対象に、ディスクスペースの総計を算出する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Calc, Subject = "データベース合計サイズ", ErrCode = MethodCode_CalculateTotalSize + ExpErrCode)]
		long IBCDatabaseManagerInternal.CalculateTotalSize_Internal() {
			// Also needs an open connection; the total over several databases is computed entirely
			// by the data layer.
			ValidateInConnection(CallContextAccessor.GetBPContext());
			var adm = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
			return adm.CalculateTotalDbSize();
		}

		/// <summary>
		/// 指定したデータベース内にあるユーザーデータの使用＆空きデータサイズ、ログサイズの使用＆空きデータサイズを取得する。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Calc, Subject = "データベースサイズ", ErrCode = MethodCode_CalculateSizeList_Internal + ExpErrCode)]
		void IBCDatabaseManagerInternal.CalculateSizeList_Internal(List<BECommonUserDataSize> beUserDataList, bool explicitDataArea) {
			// Fills the caller's list in place through the data layer and returns nothing;
			// explicitDataArea is passed through unchanged.
			ValidateInConnection(CallContextAccessor.GetBPContext());
			DADatabaseManager adm = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
			adm.CalculateDbSizeList(beUserDataList, explicitDataArea);
		}

		/// <summary>
		/// 指定したデータベースサーバーへの接続を、指定した認証方法で行えるかテストする。
		/// </summary>
		[WithoutCallerId]
		[MethodException(ExceptionVerbType.Check, Subject = "データベースへの接続", ErrCode = MethodCode_TestDatabaseAccess + ExpErrCode)]
		public BITestAccessResult TestDatabaseAccess(string serverName, bool windowsCertification, string loginName, string password) {
			// With SQL authentication the password must be non-empty and arrive encoded;
			// Tool.DecodeByTripleDES decodes it before the test. With Windows authentication the
			// password and loginName are ignored.
			if (!windowsCertification && string.IsNullOrEmpty(password)) {
				throw new TormetoBCException("password 引数には暗号化されたパスワードを指定する必要があります。");
			}
			if (!windowsCertification) {
				// 暗号化されてるパスワードを解読する。
				password = Tool.DecodeByTripleDES(password);
			}
			return TestDatabaseAccessCore(serverName, windowsCertification, loginName, password);
		}

		/// <summary>
		/// 指定したデータベースサーバーへの接続を、指定した認証方法で行えるかテストする。
		/// </summary>
		[MethodException(ExceptionVerbType.Check, Subject = "データベースへの接続", ErrCode = MethodCode_TestDatabaseAccess_Internal + ExpErrCode)]
		BITestAccessResult IBCDatabaseManagerInternal.TestDatabaseAccess_Internal(bool windowsCertification, string loginName, string password) {
			// Passes a null server, so the session's current server is tested. The password is
			// used as given, with no decoding step.
			return TestDatabaseAccessCore(null, windowsCertification, loginName, password);
		}

		private BITestAccessResult TestDatabaseAccessCore(string serverName, bool windowsCertification, string loginName, string password) {
			BITestAccessResult result = new BITestAccessResult();

			BPContext context = CallContextAccessor.GetBPContext();
			// Refuses while a connection is open, because the test overwrites the session settings
			// and closes the session when it ends.
			if (context.IsInConnection) {
				throw new TormetoBCException("すでにデータベースへ接続されているためにテストできません。");
			}

			// 現在の情報を保持
			string oldServerName = context.Session.ServerName;
			DatabaseCertifyType oldCertType = context.Session.CertifyType;
			string oldUserId = context.Session.UserId;
			string oldPassword = context.Session.Password;
			int oldTimeout = context.Session.ConnectionTimeout;

			// An empty serverName keeps the session's current server. Only SQL authentication
			// overwrites UserId and Password.
			if (!string.IsNullOrEmpty(serverName)) {
				context.Session.ServerName = serverName;
			}
			if (windowsCertification) {
				context.Session.CertifyType = DatabaseCertifyType.Integrated;
			} else {
				context.Session.CertifyType = DatabaseCertifyType.Normal;
				context.Session.UserId = loginName;
				context.Session.Password = password;
			}

			// テスト用に短いタイムアウトに設定する
			context.Session.ConnectionTimeout = 5;
			// BusinessValue becomes true only if OpenMasterSession returns. For
			// TormetoSessionNotAvailableException its inner exception is analysed;
			// TormetoContextException is analysed as it is; any other exception propagates.
			try {
				// マスタへ接続する
				context.OpenMasterSession();
				result.BusinessValue = true;
			} catch (TormetoSessionNotAvailableException seEx) {
				MakeTestFailedResult(result, seEx.InnerException);
			} catch (TormetoContextException cEx) {
				MakeTestFailedResult(result, cEx);
			} finally {
				// The finally block runs on success, on a handled failure and on a propagating
				// exception alike, so the session is always closed and all five saved settings are
				// written back.
				DatabaseSession.UnsafeSetbackUnavailable();
				context.CloseSession();

				// 情報を元に戻す
				context.Session.ServerName = oldServerName;
				context.Session.CertifyType = oldCertType;
				context.Session.UserId = oldUserId;
				context.Session.Password = oldPassword;
				context.Session.ConnectionTimeout = oldTimeout;
			}
			return result;
		}
		#endregion

		#region パラメータ検証

		// データベースの作成情報の妥当性検査
		private static void ValidateDatabase(BEDatabase beDatabase) {
			// Rejects null, then asks the entity to validate itself and puts its own
			// invalid-message text under a fixed first line.
			if (beDatabase == null) {
				throw new TormetoBCException("作成するデータベース情報にnullを指定することはできません。");
			}
			if (!beDatabase.Validate()) {
				StringBuilder message = new StringBuilder();
				message.AppendLine("作成するデータベース情報に誤りがあります。");
				message.Append(beDatabase.GetInvalidMessage());
				throw new TormetoBCException(message.ToString());
			}
		}

		// データベース名の妥当性検査
		private static void ValidateDatabaseName(string databaseName) {
			// Checks for emptiness first, then the name format in BEDatabase.ValidateName, which
			// table names also use.
			if (string.IsNullOrEmpty(databaseName)) {
				throw new TormetoBCException("データベース名が指定されていません。");
			}
			if (!BEDatabase.ValidateName(databaseName)) {
				throw new TormetoBCException(string.Format("指定されたデータベース '{0}' は書式が正しくありません。", databaseName));
			}
		}

		// データベースの存在を妥当性検査の失敗としてセットする。
		private static void SetConstraintError_DatabaseFound(BusinessResult result, string methodCode, string databaseName) {
			// The helpers fix the suffixes: "300" for already exists, "301" for not found, "302"
			// for FileStream not supported, "303" for cannot drop and "304" for a DA failure. They
			// write only ErrorCode and ErrorMessage and do not throw.
			result.ErrorCode = methodCode + "300";
			result.ErrorMessage = string.Format("指定されたデータベース '{0}' は既に存在します。", databaseName);
		}

		// データベースの不在を妥当性検査の失敗としてセットする。
		private static void SetConstraintError_DatabaseNotFound(BusinessResult result, string methodCode, string databaseName) {
			result.ErrorCode = methodCode + "301";
			result.ErrorMessage = string.Format("指定されたデータベース '{0}' は存在しません。", databaseName);
		}

		// FileStream機能がサポートされていないを妥当性検査の失敗としてセットする。
		private static void SetConstraintError_FileStreamNotSupported(BusinessResult result, string methodCode) {
			result.ErrorCode = methodCode + "302";
			result.ErrorMessage = "このデータベースサーバーではFILESTREAM機能がサポートされていません。";
		}

		// データベースの削除不能を妥当性検査の失敗としてセットする。
		private static void SetConstraintError_DatabaseCantDrop(BusinessResult result, string methodCode, string databaseName) {
			result.ErrorCode = methodCode + "303";
			result.ErrorMessage = string.Format("指定されたデータベース '{0}' は現在使用中のため削除できません。", databaseName);
		}

		// パスがおかしいことを妥当性検査の失敗としてセットする。
		private static void SetConstraintError_DatabaseCreation(BusinessResult result, string methodCode, TormetoDAException daEx) {
			result.ErrorCode = methodCode + "304";
			result.ErrorMessage = MakeErrorMessage(daEx);
		}

		// データベースのデータパスの妥当性検査
		private static void ValidateDatabaseDataPath(string dataPath) {
			// Only emptiness is checked, and on SQLAzure an empty path is accepted.
			if (string.IsNullOrEmpty(dataPath) && DatabaseFactory.ServerType != DatabaseServerType.SQLAzure) {
				throw new TormetoBCException("作成するデータベースのデータ（ファイル）パスが正しくありません。");
			}
		}

		// サーバーログインの作成情報の妥当性検査
		private static void ValidateServerLogin(BEServerLogin beServerLogin) {
			// Rejects null, then asks the login entity to validate itself and reports its own
			// invalid-message text.
			if (beServerLogin == null) {
				throw new TormetoBCException("サーバーログイン情報にnullを指定することはできません。");
			}
			if (!beServerLogin.Validate()) {
				StringBuilder message = new StringBuilder();
				message.AppendLine("サーバーログイン情報に誤りがあります。");
				message.Append(beServerLogin.GetInvalidMessage());
				throw new TormetoBCException(message.ToString());
			}
		}

		// サーバーログイン名の妥当性検査
		private static void ValidateServerLoginName(string serverLoginName) {
			// Only emptiness is checked; whether the login exists is checked later against the
			// server.
			if (string.IsNullOrEmpty(serverLoginName)) {
				throw new TormetoBCException("サーバーログイン名が指定されていません。");
			}
		}

		// 妥当性検査で必要となるセッションを開始する。
		private static void OpenMasterSession(BPContext context, bool ifNot) {
			// With ifNot true, an existing connection is reused. With false,
			// context.OpenMasterSession is called whatever the current state.
			if (ifNot) {
				if (!context.IsInConnection) {
					context.OpenMasterSession();
				}
			} else {
				context.OpenMasterSession();
			}
		}

		// 切り替え可能な場合のみデータベースを引数指定で切り替えて処理を行い、最後に戻す
		private static void ExecuteInNullOrChangedDatabase(BusinessResult result, string databaseName, string methodCode, Action execute) {
			// There are four cases. Not connected and no name throws. Not connected with a name
			// opens master and then switches. Connected with no name runs in the current database.
			// Connected with a name switches and later switches back. A master session opened here
			// stays open after return.
			BPContext context = CallContextAccessor.GetBPContext();
			if (!context.IsInConnection && string.IsNullOrEmpty(databaseName)) {
				throw new TormetoBCException("現在接続中のセッションが存在しない場合は、データベース名を指定する必要があります。");
			}
			// 引数の検証
			if (!string.IsNullOrEmpty(databaseName)) {
				ValidateDatabaseName(databaseName);
			}
			if (!context.IsInConnection) {
				context.OpenMasterSession();
			}
			DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();

			bool shouldChangeBackDatabase = false;
			// データベースを指定の値に変更するだけである。
			if (!string.IsNullOrEmpty(databaseName)) {
				// An unknown name becomes a soft "301" error on the caller's result, and execute
				// never runs.
				if (daDatabaseManager.SelectDatabaseCount(databaseName) == 0) {
					SetConstraintError_DatabaseNotFound(result, methodCode, databaseName);
					return;
				}
				// The flag is set only after ChangeDatabase returns, so the finally block switches
				// back only when a switch really happened.
				context.ChangeDatabase(databaseName);
				shouldChangeBackDatabase = true;
			}

			// The switch back is in a finally block, so an exception from execute still returns
			// the context to the original database.
			try {
				execute();
			} finally {
				// 指定したデータベースを現在のデータベースに設定していたとしたら、戻す。
				if (shouldChangeBackDatabase) {
					context.ChangeBackDatabase();
				}
			}
		}

		// テーブル名の妥当性検査
		private static void ValidateTableName(string tableName) {
			// Uses the same format rule as database names, through BEDatabase.ValidateName.
			if (string.IsNullOrEmpty(tableName)) {
				throw new TormetoBCException("テーブル名が指定されていません。");
			}
			if (!BEDatabase.ValidateName(tableName)) {
				throw new TormetoBCException(string.Format("指定されたテーブル '{0}' は書式が正しくありません。", tableName));
			}
		}

		// テーブル名リストの妥当性検査
		private static void ValidateTableNames(IEnumerable<string> tableNames) {
			// Linq.Count enumerates the whole sequence. The loop then stops at the first invalid
			// name.
			if (tableNames == null || Linq.Count(tableNames) <= 0) {
				throw new TormetoBCException("テーブル名の一覧が指定されていません。");
			}
			foreach (string tableName in tableNames) {
				ValidateTableName(tableName);
			}
		}

		// 指定したデータベースへの接続の検証する。
		private static void ValidateInConnection(BPContext context) {
			// Checks only IsInConnection and opens nothing, so callers must already hold a
			// session.
			if (!context.IsInConnection) {
				throw new TormetoBCException("接続先に対してセッションが確立されていません。");
			}
		}

		// 指定したスクリプトソースの妥当性検査
		private static void ValidateScriptSource(object scriptSource) {
			// Takes object so that any source type can be checked; only null is rejected.
			if (scriptSource == null) {
				throw new TormetoBCException("スクリプトを指定する引数に null を指定することはできません。");
			}
		}

		// スクリプトファイルに対する検索条件の妥当性検査
		private static void ValidateScriptFindCondition(BEDatabaseScriptFindCondition beCondition) {
			// Rejects null, then uses the condition's own validation and message text.
			if (beCondition == null) {
				throw new TormetoBCException("スクリプトファイルに対する検索条件に null を指定することはできません。");
			}
			if (!beCondition.Validate()) {
				StringBuilder message = new StringBuilder();
				message.AppendLine("スクリプトファイルに対する検索条件に誤りがあります。");
				message.Append(beCondition.GetInvalidMessage());
				throw new TormetoBCException(message.ToString());
			}
		}

		// 接続テスト時にエラーメッセージを解析する
		private static void MakeTestFailedResult(BITestAccessResult result, Exception ex) {
			// Walks the whole exception chain. errCode ends as the native code of the last
			// DbException that reports one. Messages are collected only from exceptions whose type
			// derives from TormetoException's subclasses; IsSubclassOf is false for
			// TormetoException itself, so that type is kept. If nothing is collected, the outer
			// message is used.
			Exception loopEx = ex;

			// サーバー上にログインが不存在の場合は、エラー 18452 となる。
			// サーバー上にログインが存在するかどうか判別したい場合は、エラー 18452 の場合を特別に処理する必要がある。
			int? errCode = -1;
			List<string> msgs = new List<string>();
			do {
				int nativeErrCode;
				if ((ex is System.Data.Common.DbException) && DatabaseFactory.GetNativeErrorCode(ex as System.Data.Common.DbException, out nativeErrCode)) {
					errCode = nativeErrCode;
				}
				if (!ex.GetType().IsSubclassOf(typeof(TormetoException))) {
					msgs.Add(ex.Message);
				}
				ex = ex.InnerException;
			} while (ex != null);
			if (msgs.Count <= 0) {
				msgs.Add(loopEx.Message);
			}

			result.BusinessValue = false;
			// errCode -1 means no native code was found and sets ServerNotFound. The three listed
			// codes set LoginNotFound. Any other code, for example 53, sets neither flag, and
			// BusinessValue is still false.
			switch (errCode) {
			// 指定したサービス名の SQL Server も SQL Server サービス名も見つかりませんでした。
			case -1:
				result.ServerNotFound = true;
				break;
			// 指定したログインを使用して、ユーザー ... としてログインできませんでした。
			case 18452:
			// SQL Server が、ユーザー '<username>' のログインを確認できません
			case 18456:
			// SQL Server が、セキュリティ ウイルスに定義されているログイン '<username>' を認識できません。
			case 28000:
				result.LoginNotFound = true;
				break;
			}
			result.ExceptionMessages = msgs.ToArray();
		}

		// データベース管理オブジェクトの例外から 'ユーザー' /例外のみを再帰的に辿ったメッセージを生成する。
		private static string MakeErrorMessage(TormetoDAException daEx) {
			// Joins the messages of the non-framework exceptions from the outermost inward, one
			// per line. daEx wrapping inner exceptions "X" and "Y" gives "X", a newline, then "Y".
			// When every exception in the chain is a framework type, daEx.Message alone is used.
			Exception loopEx = daEx;
			StringBuilder message = new StringBuilder();
			bool first = true;
			do {
				if (!loopEx.GetType().IsSubclassOf(typeof(TormetoException))) {
					if (!first) {
						message.AppendLine();
					}
					message.Append(loopEx.Message);
					first = false;
				}
				loopEx = loopEx.InnerException;
			} while (loopEx != null);
			if (message.Length == 0) {
				message.Append(daEx.Message);
			}
			return message.ToString();
		}
		#endregion
	}
}
