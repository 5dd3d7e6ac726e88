/*
 * Reads and maintains the program-level master and its permission rows for one application id.
 * Level rows are LEFT OUTER JOINed to their permission rows, and the reader walks the joined rows:
 * CreateFromReader builds a level from the first row seen for each level number, and
 * AddPermsFromReader attaches the permission columns of every further row. Update and BatchUpdate
 * rewrite the level rows, then delete and reinsert the permission rows. The Insert* methods
 * bulk-load permission types, the program hierarchy and permission schemas through one prepared
 * command each, which is created, executed once per row and then cleared, in that order. Only
 * MultiSelect goes through the injected Db; every other method opens its own gateway or Database.
 */
namespace TORMETO.BaseFramework.DataAccess {

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Data;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	///     処理レベル・マスタ編集クラス
	/// </summary>
	[
		ExceptionContext("処理レベル", "DAPRL000900", ServerLayerType.DataAccess),
		LoggingContext,
		SessionContext(SessionMode.FullAuto)
	]
	internal class DACommonProgramLevel : ContextBoundObject {

		#region メンバ

		internal const string Subject = "処理レベル";
		internal const string Code = "DAPRL";
		private const string LevelTableName = "Common_App_ProgramLevel";
		private const string LevelPermTableName = "Common_App_ProgramLevelPerm";
		/// <summary>
		/// Table aliases that qualify every column in the joined queries; MultiSelect and
		/// AppendWherePhrase add a suffix such as "_0" to them.
		/// </summary>
		private const string LevelAlias = "Level";
		private const string PermsAlias = "Perms";

		#endregion メンバ

		#region プロパティ

		/// <summary>
		/// Set once by the constructor and read only by MultiSelect.
		/// </summary>
		private IDatabase Db {
			get;
		}

		#endregion プロパティ

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DACommonProgramLevel()
			: this(new Database()) {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="db"></param>
		public DACommonProgramLevel(IDatabase db) {
			// A null database is rejected here, so MultiSelect never meets a null Db later.
			if (db == null) {
				throw new ArgumentNullException("db");
			}
			this.Db = db;
		}

		#endregion コンストラクタ

		#region かながわ版パブリック

		/// <summary>
		/// 条件に該当するレコードを取得
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beCondition">検索条件</param>
		/// <param name="withUpdlock">更新ロックを行うならTrue</param>
		/// <returns>処理レベルクラスのリスト</returns>
		/// <remarks>処理レベルに含まれる処理権限も取得します</remarks>
		[MethodExceptionAttribute(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Supported)]
		public virtual List<BECommonProgramLevel> Select(string appId, BECommonProgramLevelCondition beCondition, bool withUpdlock) {
			// Holds one entry per distinct ProgramLevel, in the order each level first appears in
			// the sorted reader.
			var beProgramLevels = new List<BECommonProgramLevel>();

			var levelGateway = new Common_App_ProgramLevelGateway();
			var permsGateway = new Common_App_ProgramLevelPermGateway();

			var query = new StringBuilder();
			var builder = new WhereQueryBuilder(query);
			query.Append("SELECT ");
			// Level columns come first, then permission columns; CreateFromReader and
			// AddPermsFromReader read by position and depend on this order.
			foreach (var column in levelGateway.ColumnList) {
				query.AppendFormat("{0}.{1}, ", LevelAlias, column);
			}
			foreach (var column in permsGateway.ColumnList) {
				query.AppendFormat("{0}.{1}, ", PermsAlias, column);
			}
			// Removes only the comma of the trailing ", " and keeps the space, so
			// "Perms.PermValue, " becomes "Perms.PermValue " and FROM follows directly.
			query.Remove(query.Length - 2, 1);
			query.AppendFormat("FROM {0} {1}", levelGateway.TableName, LevelAlias);
			// The SQL Server style hint goes right after the table alias, while the PostgreSQL
			// style hint is added at the very end; both are requested, and whatever text
			// DatabaseFactory returns for each is appended as is.
			if (withUpdlock) {
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}
			// The outer join keeps a level that has no permission rows as a single row whose
			// permission columns are all DBNull.
			query.AppendFormat(
				" LEFT OUTER JOIN {0} {2} ON (({1}.AppId = {2}.AppId) AND ({1}.ProgramLevel = {2}.ProgramLevel))",
				permsGateway.TableName,
				LevelAlias,
				PermsAlias);
			// builder is bound to query, so the conditions must be added after the JOIN and before
			// ORDER BY; the AppId condition comes first and the optional ones follow.
			builder.AppendString(string.Format("{0}.AppId", LevelAlias), appId, 10);
			this.AppendWherePhrase(beCondition, builder);
			query.AppendFormat(" ORDER BY {0}.ProgramLevel, {1}.ProgramId", LevelAlias, PermsAlias);

			if (withUpdlock) {
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate, new string[] { LevelAlias }));
			}

			using (IDataReader reader = levelGateway.ExecuteReader(query, builder.Parameters)) {
				BECommonProgramLevel beProgramLevel =	null;
				int level = 0;
				while (reader.Read()) {
					// Column 1 is ProgramLevel, the second level column after AppId.
					level = reader.GetInt32(1);
					// Example: the rows (level 1, P1), (level 1, P2), (level 2, no perm) give
					// level 1 with perms P1 and P2, and level 2 with an empty Perms list.
					beProgramLevel = beProgramLevels.Find(plevel => plevel.Level == level);
					if (beProgramLevel == null)	{
						beProgramLevels.Add(CreateFromReader(reader));
					} else {
						// No DBNull check is needed here, because the outer join gives an
						// unmatched level exactly one row, so a second row for the same level
						// always carries a permission. The permission columns start at the index
						// equal to the number of level columns.
						AddPermsFromReader(beProgramLevel, reader, levelGateway.ColumnList.Length);
					}
				}
			}
			return beProgramLevels;
		}

		/// <summary>
		/// 条件に該当するレコードを取得
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beConditions">検索条件のリスト</param>
		/// <returns>処理レベルクラスのリスト</returns>
		/// <remarks>リストの要素数は条件リストの要素数と等しくなります。</remarks>
		/// <remarks>処理レベルに含まれる処理権限も取得します</remarks> 
		[MethodExceptionAttribute(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Supported)]
		public virtual List<List<BECommonProgramLevel>> MultiSelect(string appId, List<BECommonProgramLevelCondition> beConditions) {
			// An empty string is rejected with the same ArgumentNullException as null.
			if (string.IsNullOrEmpty(appId)) {
				throw new ArgumentNullException("appId");
			}
			if (beConditions == null) {
				throw new ArgumentNullException("beConditions");
			}
			// An empty list would leave the batch with no statement, so it is refused before any
			// SQL is built.
			if (!beConditions.Any()) {
				throw new ArgumentException("beConditions が空です");
			}
			var result = new List<List<BECommonProgramLevel>>();

			var levelGateway = new Common_App_ProgramLevelGateway();
			var permsGateway = new Common_App_ProgramLevelPermGateway();

			StringBuilder multiQuery = new StringBuilder();
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			int index = 0;

			foreach (var beCondition in beConditions) {
				var query = new StringBuilder();
				var builder = new WhereQueryBuilder(query);
				// Each statement gets its own aliases, e.g. Level_0/Perms_0 and then
				// Level_1/Perms_1, and the same suffix goes to AppendWherePhrase so its conditions
				// name those aliases.
				string levelAlias = string.Format("{0}_{1}", LevelAlias, index);
				string permsAlias = string.Format("{0}_{1}", PermsAlias, index);

				query.Append("SELECT ");
				Array.ForEach(levelGateway.ColumnList, column => query.Append(levelAlias + "." + column + ", "));
				Array.ForEach(permsGateway.ColumnList, column => query.Append(permsAlias + "." + column + ", "));
				query.Remove(query.Length - 2, 1);
				query.Append("FROM " + levelGateway.TableName + " " + levelAlias + " ");
				query.Append(
					"LEFT OUTER JOIN " + permsGateway.TableName + " " + permsAlias
						+ " ON ((" + levelAlias + ".AppId = " + permsAlias + ".AppId) AND ("
						+ levelAlias + ".ProgramLevel = " + permsAlias + ".ProgramLevel))");
				builder.AppendString(levelAlias + ".AppId", appId, 10);
				AppendWherePhrase(beCondition, builder, string.Format("_{0}", index));
				query.Append(" ORDER BY " + levelAlias + ".ProgramLevel, " + permsAlias + ".ProgramId");

				// Statements are joined with ";" into one batch sent by a single ExecuteReader
				// call, and the parameters of every statement are gathered into one list in the
				// same order.
				multiQuery.AppendLine(query + ";");
				parameters.AddRange(builder.GetParameterArray());
				index++;
			}

			// Unlike Select, this batch uses no lock hint.
			using (var reader = this.Db.ExecuteReader(multiQuery.ToString(), parameters.ToArray(), CommandBehavior.Default)) {
				// There is one result set per statement, read in condition order. The do-while
				// reads the first set before calling NextResult, and an empty set still adds an
				// empty list, which keeps result.Count equal to beConditions.Count.
				do {
					var beProgramLevels = new List<BECommonProgramLevel>();
					while (reader.Read()) {
						var level = reader.GetInt32(1);
						var beProgramLevel = beProgramLevels.Find(plevel => plevel.Level == level);
						if (beProgramLevel == null) {
							beProgramLevels.Add(CreateFromReader(reader));
						} else {
							AddPermsFromReader(beProgramLevel, reader, levelGateway.ColumnList.Length);
						}
					}
					result.Add(beProgramLevels);
				} while (reader.NextResult());
			}

			return result;
		}

		/// <summary>
		/// 対象アプリケーションのレベル一覧を取得する
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <returns>処理レペルリスト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Supported)]
		public virtual List<BECommonProgramLevel> SelectLevelOnly(string appId) {
			List<BECommonProgramLevel> beProgramLevelList = new List<BECommonProgramLevel>();

			Common_App_ProgramLevelGateway programLevels = new Common_App_ProgramLevelGateway();

			StringBuilder builder = new StringBuilder();
			WhereQueryBuilder whereBuilder = new WhereQueryBuilder(builder);
			// Reads the level table alone, with no join and unqualified column names, sorted by
			// ProgramLevel.
			builder.Append(programLevels.SelectPhrase);
			whereBuilder.AppendString("AppId", appId, 10);
			builder.Append(" ORDER BY ProgramLevel");
			using (IDataReader reader = programLevels.ExecuteReader(builder, whereBuilder.Parameters)) {
				while (reader.Read()) {
					// levelOnly keeps CreateFromReader from looking past the four level columns,
					// since no permission columns are joined here.
					beProgramLevelList.Add(CreateFromReader(reader, true));
				}
			}
			return beProgramLevelList;
		}

		/// <summary>
		/// 条件に該当するレコード件数を取得
		/// </summary>
		/// <param name="appId">対象アプリケーションID</param>
		/// <param name="beCondition">検索条件</param>
		/// <returns>レコード件数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Supported)]
		public virtual int SelectCount(string appId, BECommonProgramLevelCondition beCondition) {
			var programLevelGateway = new Common_App_ProgramLevelGateway();
			var programLevelPermGateway = new Common_App_ProgramLevelPermGateway();
			var query = new StringBuilder();
			var builder = new WhereQueryBuilder(query);
			// The alias Level is appended right after the count phrase, so the join and the
			// Level.AppId condition can refer to it.
			query.Append(programLevelGateway.SelectCountPhrase);
			query.AppendFormat(" {0}", LevelAlias);
			// The join gives the ProgramId and PermType conditions from AppendWherePhrase columns
			// to refer to.
			query.AppendFormat(
				" LEFT OUTER JOIN {0} {2} ON (({1}.AppId = {2}.AppId) AND ({1}.ProgramLevel = {2}.ProgramLevel))",
				programLevelPermGateway.TableName,
				LevelAlias,
				PermsAlias);
			builder.AppendString(string.Format("{0}.AppId", LevelAlias), appId, 10);
			this.AppendWherePhrase(beCondition, builder);
			// The cast unboxes, so the scalar must come back as an Int32; any other numeric type
			// throws InvalidCastException.
			return (int)programLevelGateway.ExecuteScalar(query, builder.Parameters);
		}

		#endregion かながわ版パブリック

		#region かながわ版プロテクト

		/// <summary>
		/// WHERE句の編集 
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <param name="builder">クエリビルダ</param>
		/// <param name="aliasSuffix">エイリアスの接尾辞 </param>
		protected void AppendWherePhrase(
			BECommonProgramLevelCondition beCondition,
			WhereQueryBuilder builder,
			string aliasSuffix = null) {

			// With no condition, only the AppId filter added by the caller applies.
			if (beCondition == null) {
				return;
			}

			var level = LevelAlias;
			var perms = PermsAlias;

			// A null or empty suffix leaves the plain aliases that Select and SelectCount use.
			if (!string.IsNullOrEmpty(aliasSuffix)) {
				level += aliasSuffix;
				perms += aliasSuffix;
			}
			// Level filters the level table, while ProgramId and PermType filter the joined
			// permission rows, each value with a parameter size of 10.
			builder.Append(level + ".ProgramLevel", beCondition.Level);
			builder.AppendStringCollection(
				perms + ".ProgramId",
				beCondition.ProgramIdList,
				10);
			builder.AppendStringCollection(
				perms + ".PermType",
				beCondition.PermTypeList,
				10);
		}

		/// <summary>
		/// 処理レベルクラスのインスタンスを作成
		/// </summary>
		/// <param name="reader">レコード取得元（SELECTしたい先頭レコードに合わせておく）</param>
		/// <param name="levelOnly">レベルのみ取得するならTrue</param>
		/// <remarks>存在チェックは行わないので、生成前に行っておくこと</remarks>
		/// <returns>処理レベルクラスのインスタンス</returns>
		protected BECommonProgramLevel CreateFromReader(IDataReader reader, bool levelOnly = false) {
			BECommonProgramLevel beProgramLevel = new BECommonProgramLevel();
			int i = 0;
			// The AppId value is read and thrown away only to move i past column 0; the level
			// object does not store it.
			reader.GetString(i++); // AppId (Skipped)
			beProgramLevel.Level = reader.GetInt32(i++);
			beProgramLevel.Name = TableGateway.FromDBString(reader, i++);
			beProgramLevel.UpdateTime = reader.GetDateTime(i++);

			// i is 4 here, the first permission column. DBNull there means the outer join found no
			// permission row, so the level keeps an empty Perms list.
			if (!levelOnly && !reader.IsDBNull(i)) {
				AddPermsFromReader(beProgramLevel, reader, i);
			}
			return beProgramLevel;
		}

		/// <summary>
		/// 処理権限クラスのインスタンスを作成して、処理レベルクラスのPermsに加えます
		/// </summary>
		/// <param name="beProgramLevel">処理レベルクラスのインスタンス</param>
		/// <param name="reader">レコード取得元（読み出し済みである前提）</param>
		/// <param name="i">取得対象カラム数</param>
		protected void AddPermsFromReader(BECommonProgramLevel beProgramLevel, IDataReader reader, int i) {
			// i is the index of the first permission column, not a count. The five columns AppId,
			// ProgramLevel, ProgramId, PermType and PermValue are read from that index on.
			BECommonProgramLevelPerm beProgramPerm = new BECommonProgramLevelPerm();
			// The perm is added before its fields are filled; the list holds the same object, so
			// it sees the values set below.
			beProgramLevel.Perms.Add(beProgramPerm);
			reader.GetString(i++); // AppId (Skipped) 
			beProgramPerm.Level = reader.GetInt32(i++);
			beProgramPerm.ProgramId = TableGateway.FromDBString(reader, i++);
			beProgramPerm.PermType = TableGateway.FromDBString(reader, i++);
			// PermValue is read as a 16-bit integer and cast to PermValueType.
			beProgramPerm.PermValue = (PermValueType)reader.GetInt16(i++);
		}

		#endregion かながわ版プロテクト

		#region C2

		/// <summary>
		/// 権限値を取得する
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="level">処理レベル</param>
		/// <param name="programId">プログラムID</param>
		/// <param name="permType">権限種別</param>
		/// <returns>権限値</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Supported)]
		public virtual PermValueType SelectPermValue(
			string appId,
			int level,
			string programId,
			string permType) {

			PermValueType ret = 0;																// 戻り値;
			var gateway = new Common_App_ProgramLevelPermGateway();
			StringBuilder buf = new StringBuilder();											// SQL文の保存先
			WhereQueryBuilder whereBuilder = new WhereQueryBuilder(buf);
			buf.AppendFormat("SELECT PermValue FROM {0}", gateway.TableName);
			whereBuilder.AppendString("AppId", appId, 10);  // アプリケーション識別子
			whereBuilder.Append("ProgramLevel", level);											// 処理レベル
			whereBuilder.AppendString("ProgramId", programId, 10);		// プログラム識別子
			whereBuilder.AppendString("PermType", permType, 10);		// 権限種別

			object result = gateway.ExecuteScalar(buf, whereBuilder.Parameters);

			// No matching row (null) and a NULL PermValue both give Denied.
			if ((result == null) || (result == System.DBNull.Value)) {
				ret = PermValueType.Denied;
			} else { // レコードあり
				// Unboxing needs the scalar to be a boxed Int16; any other type throws
				// InvalidCastException.
				ret = (PermValueType)(Int16)result;
			}
			return ret;
		}

		#endregion C2

		#region かながわ版 単票メンテナンス用メソッド

		/// <summary>
		/// 処理レベル情報を更新
		/// </summary>
		/// <param name="appId">対象アプリケーションID</param>
		/// <param name="beProgramLevel">処理レベル情報</param>
		/// <returns>作用レコード件数</returns>
		/// <remarks> レベル情報を更新してから、
		/// そのレベルにひも付いている権限情報クラスをDBに反映させる</remarks>
		[MethodExceptionAttribute(ExceptionVerbType.Update), TransactionSupport(TransactionMode.Supported)]
		public virtual int Update(
			string appId,
			BECommonProgramLevel beProgramLevel) {

			var levelGateway = new Common_App_ProgramLevelGateway();

			// レベル情報 更新
			beProgramLevel.UpdateTime = DateTime.Now;
			// UpdateTime was set on the passed object just above, so the caller sees the new
			// value. affected counts only the level row; the permission rows deleted and inserted
			// below are not added to it.
			var affected = levelGateway.Update(
				appId,
				beProgramLevel.Level,
				beProgramLevel.Name,
				beProgramLevel.UpdateTime);

			// 権限情報 削除
			this.DeletePerms(appId, beProgramLevel);

			// 権限情報 登録
			if (0 < beProgramLevel.Perms.Count) {
				// This level's permissions were deleted unconditionally just before, so an empty
				// Perms list leaves the level with no permission rows in the database.
				this.InsertPerms(appId, beProgramLevel);
			}

			return affected;
		}

		/// <summary>
		/// 処理レベルのユーザ権限情報をまとめて登録する
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beProgramLevel">処理レベルの情報</param>
		/// <returns>影響を受けた行数</returns>
		private int InsertPerms(string appId, BECommonProgramLevel beProgramLevel) {
			// The prepared command lives on this new Database instance, so it is created, executed
			// for each perm and cleared on the same object.
			var db = new Database();
			var gateway = new Common_App_ProgramLevelPermGateway();
			var builder = new InsertCommandBuilder(gateway.TableName);
			var rows = 0;
			// インサートクエリ設定
			builder.Append("AppId",				DbType.String,	10);
			builder.Append("ProgramLevel",	DbType.Int32);
			builder.Append("ProgramId",			DbType.String,	10);
			builder.Append("PermType",			DbType.String,	10);
			builder.Append("PermValue",			DbType.Int16);
			// The column order set here fixes the parameter order, and dbValues below must follow
			// it index by index.
			db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());
			// インサート後の処理
			foreach (var perm in beProgramLevel.Perms) {
				// The array is sized by the permission table's column count, which must match the
				// five values filled in.
				var dbValues = new object[gateway.ColumnList.Length];
				// Each perm's Level is overwritten with its owner's level, so the passed objects
				// change too.
				perm.Level = beProgramLevel.Level;
				dbValues[0] = appId;
				dbValues[1] = perm.Level;
				dbValues[2] = perm.ProgramId;
				dbValues[3] = perm.PermType;
				dbValues[4] = perm.PermValue;
				db.ExecutePreparedCommand(dbValues);
				// rows counts executions, not rows the database reports as affected.
				rows++;
			}
			db.ClearPreparedCommand();
			return rows;
		}

		/// <summary>
		/// 処理レベルのユーザ権限情報をすべて削除する
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beProgramLevel">処理レベルの情報</param>
		/// <returns>影響を受けた行数</returns>
		private int DeletePerms(string appId, BECommonProgramLevel beProgramLevel) {
			var permsGateway = new Common_App_ProgramLevelPermGateway();
			var parameters = new List<IDbDataParameter>();
			// Removes every permission row of one level in one application; other levels are left
			// alone.
			var sql = string.Format(
				"DELETE FROM {0} WHERE (AppId = @AppId) AND (ProgramLevel = @ProgramLevel)",
				permsGateway.TableName);
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramLevel", DbType.Int32, beProgramLevel.Level));
			return new Database().ExecuteCommand(sql, parameters.ToArray());
		}

		/// <summary>
		/// 処理レベル情報を一括更新
		/// </summary>
		/// <param name="appId">対象アプリケーションID</param>
		/// <param name="beProgramLevels">処理レベル情報</param>
		/// <returns>作用レコード件数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Update), TransactionSupport(TransactionMode.Supported)]
		public virtual int BatchUpdate(string appId, List<BECommonProgramLevel> beProgramLevels) {
			var db = new Database();
			// レベルマスタを更新
			var gateway = new Common_App_ProgramLevelGateway();
			// The UPDATE sets Name and UpdateTime, and the WHERE clause matches on AppId and
			// ProgramLevel.
			var builder = new UpdateCommandBuilder(gateway.TableName);
			// Shares the builder's buffer and parameter list, so the parameter order is Name,
			// UpdateTime, AppId, ProgramLevel, matching dbValues[0] to dbValues[3].
			var whereBuilder = new WhereQueryBuilder(builder.Buffer, builder.Parameters);
			var result = 0;
			// アップデートクエリ
			builder.Append("Name",			DbType.String, 20);
			builder.Append("UpdateTime",	DbType.DateTime);
			whereBuilder.Append("AppId",			DbType.String, 10);
			whereBuilder.Append("ProgramLevel",	DbType.Int32);
			// Prepared once; each level below runs it with only the values changed.
			db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());
			// アップデート後の処理
			try {
				foreach (var beProgramLevel in beProgramLevels) {
					var dbValues = new object[4];
					// Each level gets its own DateTime.Now, so times can differ slightly across
					// the list, and the passed objects are changed.
					beProgramLevel.UpdateTime = DateTime.Now;
					dbValues[0] = beProgramLevel.Name;
					dbValues[1] = beProgramLevel.UpdateTime;
					dbValues[2] = appId;
					dbValues[3] = beProgramLevel.Level;
					db.ExecutePreparedCommand(dbValues);
					// Counts each level processed, even when the UPDATE matched no row.
					result++;
				}
			} finally {
				// Clearing in finally keeps the prepared command from staying on db when one
				// execution throws.
				db.ClearPreparedCommand();
			}

			// 権限情報を全削除
			this.DeleteAllPerms(appId);

			// 権限情報 登録
			if (beProgramLevels.Any(x => 0 < x.Perms.Count)) {
				// The permission rows of every level of the app were deleted just before,
				// including levels missing from beProgramLevels, so the caller must pass every
				// level whose permissions should survive. If no level has perms, the app ends with
				// no permission rows at all.
				this.InsertAllPerms(appId, beProgramLevels);
			}

			return result;
		}

		/// <summary>
		/// 処理レベルのユーザ権限情報をまとめて登録する
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beProgramLevels">処理レベルの情報</param>
		/// <returns>影響を受けた行数</returns>
		private int InsertAllPerms(string appId, List<BECommonProgramLevel> beProgramLevels) {
			var db = new Database();
			var gateway = new Common_App_ProgramLevelPermGateway();
			var builder = new InsertCommandBuilder(gateway.TableName);
			var rows = 0;
			// インサートクエリ設定
			builder.Append("AppId",       DbType.String, 10);
			builder.Append("ProgramLevel",DbType.Int32);
			builder.Append("ProgramId",   DbType.String, 10);
			builder.Append("PermType",    DbType.String, 10);
			builder.Append("PermValue",   DbType.Int16);
			db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());
			// インサート後の処理
			foreach (var beProgramLevel in beProgramLevels) {

				foreach (var perm in beProgramLevel.Perms) {
					// Uses the same column layout and order rule as InsertPerms, applied to the
					// perms of each level in turn.
					var dbValues = new object[gateway.ColumnList.Length];
					perm.Level = beProgramLevel.Level;
					dbValues[0] = appId;
					dbValues[1] = perm.Level;
					dbValues[2] = perm.ProgramId;
					dbValues[3] = perm.PermType;
					dbValues[4] = perm.PermValue;
					db.ExecutePreparedCommand(dbValues);
					rows++;
				}
			}
			db.ClearPreparedCommand();
			return rows;
		}

		/// <summary>
		/// 権限情報を全削除する
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <returns>影響を受けた行数</returns>
		private int DeleteAllPerms(string appId) {
			var permsGateway = new Common_App_ProgramLevelPermGateway();
			var parameters = new List<IDbDataParameter>();
			var sql = string.Format(
				"DELETE FROM {0} WHERE (AppId = @AppId)",
				permsGateway.TableName);
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId));
			// Removes the permission rows of all levels of the application in one statement.
			return new Database().ExecuteCommand(sql, parameters.ToArray());
		}

		/// <summary>
		/// 権限種別をまとめて追加
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="bePermTypes">権限種別情報（Order順に渡してください）</param>
		/// <returns>影響を受けた行数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Insert), TransactionSupport(TransactionMode.Supported)]
		public virtual int InsertPermTypes(string appId, List<BECommonPermType> bePermTypes) {
			var result = 0;
			var db = new Database();
			var ptypesGateway = new Common_App_ProgramPermTypeGateway();
			var builder = new InsertCommandBuilder(ptypesGateway.TableName);
			builder.Append("AppId",			DbType.String, 10);
			builder.Append("PermType",		DbType.String, 10);
			builder.Append("Name",			DbType.String, 20);
			builder.Append("OrderNumber",	DbType.Int16);
			db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());
			// Rows are inserted in list order, and OrderNumber takes each item's Order value, not
			// its position in the list.
			foreach (var bePermType in bePermTypes) {
				var dbValues = new object[4];
				dbValues[0] = appId;
				dbValues[1] = bePermType.Type;
				dbValues[2] = bePermType.Name;
				dbValues[3] = bePermType.Order;
				db.ExecutePreparedCommand(dbValues);
				result++;
			}
			db.ClearPreparedCommand();
			return result;
		}

		/// <summary>
		/// プログラム階層情報をまとめて追加
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beProgramHierarchy">プログラム階層情報</param>
		/// <returns>影響を受けた行数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Insert), TransactionSupport(TransactionMode.Supported)]
		public virtual int InsertProgramHierarchy(string appId, BECommonProgramPermSchema beProgramHierarchy) {
			var result = 0;
			var db = new Database();
			var phierarchyGateway = new Common_App_ProgramHierarchyGateway();
			var builder = new InsertCommandBuilder(phierarchyGateway.TableName);
			builder.Append("AppId",				DbType.String, 10);
			builder.Append("ProgramId",			DbType.String, 10);
			builder.Append("ParentProgramId",	DbType.String, 10);
			builder.Append("OrderNumber",		DbType.Int16);
			builder.Append("ReferTo",			DbType.String, 10);
			db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());
			// Only the children of the passed root are inserted, never the root itself.
			InsertProgramHierarchyCore(db, appId, beProgramHierarchy.Children, ref result);
			db.ClearPreparedCommand();
			return result;
		}

		/// <summary>
		/// プログラム階層情報をまとめて追加 中心メソッド
		/// </summary>
		/// <param name="db">データベースインスタンス</param>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="children">追加するプログラム階層情報のリスト</param>
		/// <param name="affected">影響を受けた行数</param>
		private void InsertProgramHierarchyCore(Database db, string appId, List<BECommonProgramPermSchema> children, ref int affected) {
			// Walks the tree depth-first, inserting a node's row before its children, so a
			// parent's row is written before any row naming it as ParentProgramId. Example: A with
			// child B, then C, gives the rows A, B, C.
			foreach (var beProgramHierarchy in children) {
				var dbValues = new object[5];
				dbValues[0] = appId;
				dbValues[1] = beProgramHierarchy.ProgramId;
				dbValues[2] = beProgramHierarchy.ParentProgramId;
				dbValues[3] = beProgramHierarchy.Order;
				dbValues[4] = beProgramHierarchy.ReferenceProgramId;
				db.ExecutePreparedCommand(dbValues);
				affected++;
				// affected is passed by ref, so rows inserted at every depth add to one total.
				if (beProgramHierarchy.HasChild()) {
					this.InsertProgramHierarchyCore(db, appId, beProgramHierarchy.Children, ref affected);
				}
			}
		}

		/// <summary>
		/// プログラム処理権スキーマをまとめて追加
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beProgramHierarchy">プログラム処理権スキーマ</param>
		/// <returns>影響を受けた行数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Insert), TransactionSupport(TransactionMode.Supported)]
		public virtual int InsertProgramPermSchemas(string appId, BECommonProgramPermSchema beProgramHierarchy) {
			var result = 0;
			var db = new Database();
			var perSchemaGateway = new Common_App_ProgramPermSchemaGateway();
			var builder = new InsertCommandBuilder(perSchemaGateway.TableName);
			builder.Append("AppId",			DbType.String, 10);
			builder.Append("ProgramId",		DbType.String, 10);
			builder.Append("PermType",		DbType.String, 10);
			builder.Append("PermDataType",	DbType.Int16);
			db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());
			InsertProgramPermSchemasCore(db, appId, beProgramHierarchy.Children, ref result);
			db.ClearPreparedCommand();
			return result;
		}

		/// <summary>
		/// プログラム処理権スキーマをまとめて追加
		/// </summary>
		/// <param name="db">データベースインスタンス</param>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="children">処理権スキーマのリスト</param>
		/// <param name="affected">影響を受けた行数</param>
		private void InsertProgramPermSchemasCore(Database db, string appId, List<BECommonProgramPermSchema> children, ref int affected) {
			foreach (var beProgramHierarchy in children) {
				// Adds one row per permission type of the node; a node with none adds no row, but
				// its children are still visited.
				foreach (var progPermType in beProgramHierarchy.ProgramPermTypes) {
					var dbValues = new object[4];
					dbValues[0] = appId;
					dbValues[1] = beProgramHierarchy.ProgramId;
					dbValues[2] = progPermType.PermType.Type;
					dbValues[3] = (short)progPermType.DataType;
					db.ExecutePreparedCommand(dbValues);
					affected++;
				}
				if (beProgramHierarchy.HasChild()) {
					this.InsertProgramPermSchemasCore(db, appId, beProgramHierarchy.Children, ref affected);
				}
			}
		}

		/// <summary>
		/// 権限情報をすべて削除する
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <returns>影響を受けた行数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Delete), TransactionSupport(TransactionMode.Supported)]
		public virtual int DeleteAll(string appId) {
			var ptypesGateway = new Common_App_ProgramPermTypeGateway();
			var phierarchyGateway = new Common_App_ProgramHierarchyGateway();
			// Schemas, hierarchy and permission types are deleted in this order; only the schema
			// count is returned, and the other two counts are dropped.
			var ret = new Common_App_ProgramPermSchemaGateway().Delete(appId);
			phierarchyGateway.Delete(appId);
			ptypesGateway.Delete(appId);
			return ret;
		}
		#endregion かながわ版 単票メンテナンス用メソッド
	}
}
