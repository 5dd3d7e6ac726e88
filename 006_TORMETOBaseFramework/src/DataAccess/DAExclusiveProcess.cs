/*
 * Reads and writes exclusive-lock rows for a unit through Common_Unit_ExclusiveProcessGateway, and
 * loads the unit's program lock configuration. Each select method builds a SELECT with a
 * WhereQueryBuilder over the gateway's select phrase, adds its own filters and, apart from
 * SelectOne, an ORDER BY ProgramId. It then hands the text and parameters to SelectCore, which
 * maps each row into a BEExclusiveProcess by column position. Insert assigns a fresh Id and
 * timestamp before writing, and the filtered Delete composes its own SQL and runs it through
 * Database. Lock configuration is read into a DataSet and, outside the web environment, parsed
 * once and cached in a static field guarded by s_Synchronization.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.ProgramLock;
using TORMETO.Services;


namespace TORMETO.BaseFramework.DataAccess {

	#region 排他制御処理データアクセスコンポーネント

	/// <summary>
	/// 排他制御処理データアクセスコンポーネント。
	/// </summary>
	[ExceptionContext(DAExclusiveProcess.Subject, "DAEXP000900", ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DAExclusiveProcess : ContextBoundObject {

		/// <summary>
		/// Guards the one-time creation of s_ProgramLockConfig in LoadProgramLockConfig. It is
		/// static, so every instance shares the same lock.
		/// </summary>
		static object s_Synchronization = new object();

		#region メソッド

		/// <summary>
		/// テーブルから指定したデータを返します。
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="unitId">UnitId</param>
		/// <returns>指定したidのデータ。該当するデータがなければnullを返します。</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual BEExclusiveProcess SelectOne(
			int id,
			string unitId)
		{
			// Both key columns are filtered, so at most one row is expected.
			Common_Unit_ExclusiveProcessGateway gateway = new Common_Unit_ExclusiveProcessGateway();
			StringBuilder query = new StringBuilder();
			WhereQueryBuilder whereBuilder = new WhereQueryBuilder(query);
			query.Append(gateway.SelectPhrase);

			whereBuilder.Append("Id", id);
			whereBuilder.AppendString("UnitId", unitId, 10);

			List<BEExclusiveProcess> beExclusiveProcessList = SelectCore(gateway, query, whereBuilder.Parameters);

			// Zero rows and more than one row both yield null, so a caller cannot tell a missing
			// row from duplicates.
			if (beExclusiveProcessList.Count != 1) {
				return null;
			}

			return beExclusiveProcessList[0];
		}

		/// <summary>
		/// ユニットアプリ配下にある、排他制御処理一覧を取得します。取得条件は「beCondition」に設定した条件で行います。
		/// </summary>
		/// <param name="unitId">ユニットID</param>
		/// <param name="beCondition">BEExclusiveProcessCondition（取得条件）</param>
		/// <returns>beConditionに一致するBEExclusiveProcess一覧。該当するデータがなければEmptyのListを返します。</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEExclusiveProcess> SelectAny(
			string unitId,
			BEExclusiveProcessCondition beCondition)
		{
			Common_Unit_ExclusiveProcessGateway gateway = new Common_Unit_ExclusiveProcessGateway();
			StringBuilder query = new StringBuilder();
			WhereQueryBuilder whereBuilder = new WhereQueryBuilder(query);

			query.Append(gateway.SelectPhrase);

			// UnitId is always filtered. The other condition fields are added only when
			// beCondition is non-null and not empty; otherwise every row of the unit is returned.
			whereBuilder.AppendString("UnitId", unitId, 10);

			if (beCondition != null && !beCondition.IsEmpty()) {
				whereBuilder.Append("Id", beCondition.Id);
				whereBuilder.AppendString("AppId", beCondition.AppId, 10);
				whereBuilder.AppendString("ProgramId", beCondition.ProgramId, 10);
				whereBuilder.AppendString("UserId", beCondition.UserId, 90);
				whereBuilder.AppendString("ComputerName", beCondition.ComputerName, 63);
				whereBuilder.AppendString("DataArea", beCondition.DataArea, 20);
			}
			query.Append(" ORDER BY ProgramId");

			return SelectCore(gateway, query, whereBuilder.Parameters);
		}

		/// <summary>
		/// ユニットアプリ配下にある、指定した範囲の排他制御処理一覧を取得します。
		/// </summary>
		/// <param name="unitId">ユニットID</param>
		/// <param name="program">プログラム情報</param>
		/// <param name="dataArea">データ界</param>
		/// <returns>指定した範囲のBEExclusiveProcess一覧。該当するデータがなければEmptyのListを返します。</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEExclusiveProcess> SelectAny(
			string unitId,
			LockProgram program,
			string dataArea)
		{
			Common_Unit_ExclusiveProcessGateway gateway = new Common_Unit_ExclusiveProcessGateway();
			StringBuilder query = new StringBuilder();
			WhereQueryBuilder whereBuilder = new WhereQueryBuilder(query);

			// 排他テーブルをロックする
			query.AppendFormat(
				" {0}",
				DatabaseFactory.GetLockHintForPostgeSql(
					QueryLockHint.TableExclusive,
					gateway.TableName));

			// The PostgreSQL hint must be written before the select phrase, so this append must
			// stay after it. The SQL Server hint follows the phrase.
			query.Append(gateway.SelectPhrase);

			// SQL Serverにはロックオプションを付けられる場所が無いため、FROMより後ろに付ける
			query.AppendFormat(
				" {0}",
				DatabaseFactory.GetLockHintForSqlServer(
					QueryLockHint.TableExclusive));

			// Encodes the two LockProgram flags as one case: 1 means neither flag, 2
			// LockAllProgram only, 3 both, and 4 LockAllArea only. The four branches cover every
			// combination, so the initial 0 is always replaced. For example, LockAllProgram false
			// with LockAllArea true gives 4.
			short lockAllProgram = 0;
			if (!program.LockAllProgram && !program.LockAllArea) {
				lockAllProgram = 1;
			} else if (program.LockAllProgram && !program.LockAllArea) {
				lockAllProgram = 2;
			} else if (program.LockAllProgram && program.LockAllArea) {
				lockAllProgram = 3;
			} else if (!program.LockAllProgram && program.LockAllArea) {
				lockAllProgram = 4;
			}

			whereBuilder.AppendString("UnitId", unitId, 10);

			// In case 3 no filter beyond UnitId is added, so the query returns every row for the
			// unit.
			if (lockAllProgram != 3) {
				// Rows whose own flags are both NoLock match in cases 1, 2 and 4; the OR clauses
				// below widen the match depending on the case.
				whereBuilder.Append("LockAllProgram", ProgramLockMode.NoLock);
				whereBuilder.Append("LockAllArea", DataAreaLockMode.NoLock);

				// Cases 1 and 4 also match rows in the same data area that do not lock all
				// programs. The cases that bind @DataArea (1, 4 and 2) exclude each other, so the
				// parameter is added once.
				if (lockAllProgram == 1 || lockAllProgram == 4) {
					whereBuilder.AppendQueryFormat(
						"OR (DataArea = @DataArea AND LockAllProgram = {0}) ",
						(int)ProgramLockMode.NoLock);

					whereBuilder.Parameters.Add(
						DatabaseFactory.CreateParameter("@DataArea", DbType.String, 20, dataArea));
				}

				// Case 2 matches every row in the same data area, whatever its flags.
				if (lockAllProgram == 2) {
					whereBuilder.AppendQuery("OR (DataArea = @DataArea) ");

					whereBuilder.Parameters.Add(
						DatabaseFactory.CreateParameter("@DataArea", DbType.String, 20, dataArea));
				}

				// Case 4 also matches rows of the same program that do not lock all areas, with
				// program.Id bound to @ProgramId.
				if (lockAllProgram == 4) {
					whereBuilder.AppendQueryFormat(
						"OR (ProgramId = @ProgramId AND LockAllArea = {0}) ",
						(int)DataAreaLockMode.NoLock);

					whereBuilder.Parameters.Add(
						DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, program.Id));
				}
			}

			query.Append(" ORDER BY ProgramId");

			return SelectCore(gateway, query, whereBuilder.Parameters);
		}

		/// <summary>
		/// ロックを取得する。
		/// </summary>
		/// <param name="unitId">ユニットID</param>
		/// <param name="program">プログラム情報</param>
		/// <param name="logOnUserId">ログオンユーザID</param>
		/// <param name="computerName">コンピュータ名</param>
		/// <returns>ロック情報</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEExclusiveProcess> SelectLocks(
			string unitId,
			LockProgram program,
			string logOnUserId,
			string computerName)
		{
			Common_Unit_ExclusiveProcessGateway gateway = new Common_Unit_ExclusiveProcessGateway();
			StringBuilder query = new StringBuilder();
			WhereQueryBuilder whereBuilder = new WhereQueryBuilder(query);
			query.Append(gateway.SelectPhrase);

			// Each lock target becomes one string via ToString, in the same order.
			string[] targetProgramIds = new string[program.LockTargets.Count];
			for (int i = 0; i < program.LockTargets.Count; i++) {
				targetProgramIds[i] = program.LockTargets[i].ToString();
			}

			whereBuilder.AppendString("UnitId", unitId, 10);
			// AllUnit with no targets falls through every branch to the empty-list return, as does
			// any mode other than the three tested here, so no query runs in those cases.
			if (program.LockTargets.TargetMode == LockTargetMode.AllUnit && targetProgramIds.Length != 0) {
				whereBuilder.AppendStringCollection("ProgramId", new List<string>(targetProgramIds), 10);
			} else if (program.LockTargets.TargetMode == LockTargetMode.MyUnit) {
				whereBuilder.AppendStringCollection("ProgramId", new List<string>(targetProgramIds), false, false, 10);
			} else if (program.LockTargets.TargetMode == LockTargetMode.ThisUnit) {
				// ThisUnit filters on the logged-on user and the computer as well as on the same
				// program list used for MyUnit.
				whereBuilder.AppendString("UserId", logOnUserId, false, 90);
				whereBuilder.AppendString("ComputerName", computerName, false, 63);
				whereBuilder.AppendStringCollection("ProgramId", new List<string>(targetProgramIds), false, false, 10);
			} else {
				return new List<BEExclusiveProcess>();
			}

			query.Append(" ORDER BY ProgramId");

			return SelectCore(gateway, query, whereBuilder.Parameters);
		}

		private static List<BEExclusiveProcess> SelectCore(
			Common_Unit_ExclusiveProcessGateway gateway,
			StringBuilder query,
			List<IDbDataParameter> parameters)
		{
			// Rows are mapped by ordinal and not by name, so the column order of
			// gateway.SelectPhrase must match the order read here.
			List<BEExclusiveProcess> beExclusiveProcessList = new List<BEExclusiveProcess>();

			using (IDataReader reader = gateway.ExecuteReader(query, parameters)) {
				while (reader.Read()) {
					BEExclusiveProcess beExclusiveProcess = new BEExclusiveProcess();

					int index = 0;
					beExclusiveProcess.Id = reader.GetInt32(index++);
					beExclusiveProcess.AppId = TableGateway.FromDBString(reader, index++);
					// Skips the third column, which is UnitId in the gateway's column list; the
					// entity gets no unit value here.
					index++;
					beExclusiveProcess.ProgramId = TableGateway.FromDBString(reader, index++);
					beExclusiveProcess.UserId = TableGateway.FromDBString(reader, index++);
					beExclusiveProcess.ComputerName = TableGateway.FromDBString(reader, index++);
					beExclusiveProcess.DataArea = TableGateway.FromDBString(reader, index++);
					// The Int16 columns are cast straight to the enums, so a stored number that
					// has no enum member still becomes an enum value.
					beExclusiveProcess.ProgramLockMode = (ProgramLockMode)reader.GetInt16(index++);
					beExclusiveProcess.DataAreaLockMode = (DataAreaLockMode)reader.GetInt16(index++);
					beExclusiveProcess.UpdateTime = reader.GetDateTime(index++);
					beExclusiveProcess.ProgramName = TableGateway.FromDBString(reader, index++);

					beExclusiveProcessList.Add(beExclusiveProcess);
				}
			}

			// Returns an empty list, never null, when no row matches.
			return beExclusiveProcessList;
		}

		/// <summary>
		/// 指定したBusinessEntityのDataBaseを更新します
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="unitId">ユニットアプリID</param>
		/// <param name="beExclusiveProcess">BusinessEntity</param>
		/// <returns>データの追加に成功したデータ数</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Insert(
			string appId,
			string unitId,
			BEExclusiveProcess beExclusiveProcess)
		{
			Common_Unit_ExclusiveProcessGateway gateway = new Common_Unit_ExclusiveProcessGateway();

			// The entity is changed in place. Its Id comes from DAIdGenerator for this table name
			// and UpdateTime is set to local DateTime.Now, so the caller sees both after the call.
			DAIdGenerator IdGenerator = new DAIdGenerator();
			beExclusiveProcess.Id = IdGenerator.New(TableName);
			beExclusiveProcess.UpdateTime = DateTime.Now;

			// appId and unitId come from the arguments and not from the entity. The lock modes are
			// cast to short to match the gateway's Int16 parameters.
			return gateway.Insert(
				beExclusiveProcess.Id,
				appId,
				unitId,
				beExclusiveProcess.ProgramId,
				beExclusiveProcess.UserId,
				beExclusiveProcess.ComputerName,
				beExclusiveProcess.DataArea,
				(short)beExclusiveProcess.ProgramLockMode,
				(short)beExclusiveProcess.DataAreaLockMode,
				beExclusiveProcess.UpdateTime,
				beExclusiveProcess.ProgramName);
		}

		/// <summary>
		/// 指定したBusinessEntityのDataBaseを削除します
		/// </summary>
		/// <param name="unitId">ユニットアプリID</param>
		/// <param name="beExclusiveProcess">BusinessEntity</param>
		/// <returns>データの削除に成功したデータ数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Delete(
			string unitId,
			BEExclusiveProcess beExclusiveProcess)
		{
			Common_Unit_ExclusiveProcessGateway gateway = new Common_Unit_ExclusiveProcessGateway();

			// Deletes by the composite key; only the entity's Id is used.
			return gateway.Delete(
				beExclusiveProcess.Id,
				unitId);
		}

		/// <summary>
		/// ユニットアプリIDと排他制御処理の範囲を指定して削除します。
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="unitId">ユニットアプリID</param>
		/// <param name="userId">ユーザID</param>
		/// <param name="dataArea">データ界</param>
		/// <returns>データの削除に成功したデータ数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Delete(
			string appId,
			string unitId,
			string userId,
			string dataArea,
			bool ignoreErasureLock)
		{
			Database database = new Database();

			Common_Unit_ExclusiveProcessGateway gateway = new Common_Unit_ExclusiveProcessGateway();

			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			// AppId and UnitId are always required. Each optional filter below is appended only
			// when its value is non-empty, so a null or empty userId deletes rows for every user.
			string deleteQuery = string.Format(
				"DELETE FROM {0} WHERE (AppId = @AppId) AND (UnitId = @UnitId)",
				gateway.TableName);
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId));
			parameters.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, unitId));

			if (!string.IsNullOrEmpty(userId)) {
				deleteQuery += string.Format(" AND (UserId = @UserId)");
				parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, userId));
			}

			if (!string.IsNullOrEmpty(dataArea)) {
				deleteQuery += string.Format(" AND (DataArea = @DataArea)");
				parameters.Add(DatabaseFactory.CreateParameter("@DataArea", DbType.String, 20, dataArea));
			}

			// When set, rows whose ProgramId equals the fixed value AREAELOCK are excluded from
			// the delete.
			if (ignoreErasureLock) {
				deleteQuery += string.Format(" AND (ProgramId <> @ProgramId)");
				parameters.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, "AREAELOCK"));
			}

			// Runs through Database rather than the gateway because the WHERE clause is composed
			// here. Returns the affected-row count.
			return database.ExecuteCommand(deleteQuery, parameters.ToArray());
		}

		/// <summary>
		/// プログラムロック設定を読み込む。
		/// </summary>
		/// <returns>プログラムロック設定</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual ProgramLockConfig LoadProgramLockConfig()
		{
			// In the web environment the configuration is read and parsed on every call, and the
			// cache is bypassed.
			if (ServiceEnvironment.IsWeb) {
				return ProgramLockConfig.LoadFromDataSet(LoadProgramLockConfigCore(true));
			}

			// Double-checked locking: the second null test inside the lock stops a thread that
			// waited on the lock from loading the configuration again.
			if (s_ProgramLockConfig == null) {
				lock (s_Synchronization) {
					if (s_ProgramLockConfig == null) {
						s_ProgramLockConfig = ProgramLockConfig.LoadFromDataSet(LoadProgramLockConfigCore(true));
					}
				}
			}

			// Nothing in this class resets the cached value, so outside the web environment,
			// configuration changes after the first load are not seen.
			return s_ProgramLockConfig;
		}

		internal static DataSet LoadProgramLockConfigCore(bool newSession)
		{
			// When newSession is true, a system session is opened here and closed in finally even
			// if a query throws. With false, the caller's session is used as it is.
			BPContext bpContext = CallContextAccessor.GetBPContext();

			if (newSession) {
				bpContext.OpenSystemSession();
			}

			DataSet configDataSet = new DataSet();

			try {
				Database database = new Database();

				// A null UnitId becomes empty, and single quotes are doubled because the value is
				// placed inside a quoted SQL literal rather than bound as a parameter.
				string unitId = (bpContext.UnitId ?? string.Empty).Replace("'", "''");

				StringBuilder command = new StringBuilder();
				// The LEFT OUTER JOIN keeps lock programs that have no matching Common_App_Program
				// row; for those rows ProgramName comes back null.
				command.AppendFormat(
					"SELECT UnitLockProgram.ProgramId, AppProgram.ProgramName, LockCheck, LockWrite, LockAllProgram, LockAllArea, LockTargetMode FROM {0} AS UnitLockProgram LEFT OUTER JOIN {1} AS AppProgram ON ((AppProgram.UnitId = UnitLockProgram.UnitId) AND (AppProgram.ProgramId = UnitLockProgram.ProgramId)) WHERE (UnitLockProgram.UnitId = '{2}')",
					"Common_Unit_LockProgram",
					"Common_App_Program",
					unitId);
				// The DataSet tables are named after the source tables, and
				// ProgramLockConfig.LoadFromDataSet receives them under those names.
				database.ExecuteDataSet(command.ToString(), configDataSet, "Common_Unit_LockProgram");

				// Clears the builder so it can be reused for the second query.
				command.Length = 0;
				command.AppendFormat(
					"SELECT ProgramId, TargetProgramId FROM {0} WHERE (UnitId = '{1}')",
					"Common_Unit_LockProgramTarget",
					unitId);
				// Target rows are loaded per unit with no join; each row pairs a ProgramId with
				// one TargetProgramId.
				database.ExecuteDataSet(command.ToString(), configDataSet, "Common_Unit_LockProgramTarget");
			} finally {
				if (newSession) {
					bpContext.CloseSession();
				}
			}

			return configDataSet;
		}

		#endregion メソッド

		#region 定数

		/// <summary>
		/// 定数Subject
		/// </summary>
		internal const string Subject = "排他制御処理";
		/// <summary>
		/// 定数Code
		/// </summary>
		internal const string Code = "DAEXP";
		/// <summary>
		/// テーブル名。
		/// </summary>
		internal const string TableName = "Common_Unit_ExclusiveProcess";

		#endregion 定数

		/// <summary>
		/// Holds the cached configuration for the non-web path; it is written only under
		/// s_Synchronization in LoadProgramLockConfig.
		/// </summary>
		private static ProgramLockConfig s_ProgramLockConfig;
	}

	#endregion 排他制御処理データアクセスコンポーネント
}
