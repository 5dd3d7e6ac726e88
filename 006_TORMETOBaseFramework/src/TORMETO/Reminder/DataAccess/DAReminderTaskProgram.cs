/*
 * Reads, batch-inserts and deletes the programs attached to a reminder task through
 * Reminder_Global_TaskProgramGateway. Select adds a LEFT JOIN to Common_App_SystemInfo to fill in
 * the application name. SelectAppName looks up only that name for a single AppId. The shared
 * AppendWherePhrase filters on TaskId alone, so both Select and DeleteByCondition work on whole
 * tasks. BatchInsert sends the entities through BatchInsertCommand with one value extractor per
 * column.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace TORMETO.Reminder.DataAccess
{
	/// <summary>
	/// リマインダータスク対象処理 データアクセス層クラスです。
	/// </summary>
	[ExceptionContext("リマインダータスク対象処理", "DARMP", ServerLayerType.DataAccess)]
	[LoggingContext()]
	[SessionContext(SessionMode.SemiAuto)]
	public class DAReminderTaskProgram : ContextBoundObject
	{
		/// <summary>業務用件名</summary>
		internal const string Subject = "リマインダータスク対象処理";
		/// <summary>コード </summary>
		internal const string Code = "DARMP";

		/// <summary>ユニーク制約キー名</summary>
		internal const string UK_ReminderTaskProgram_TaskId_AppId_ProgramId = "UK_ReminderTaskProgram_TaskId_AppId_ProgramId";

		/// <summary>外部参照キー名</summary>
		internal const string FK_ReminderTaskProgram_TaskId = "FK_ReminderTaskProgram_TaskId";
		internal const string FK_ReminderTaskProgram_DataAreaName = "FK_ReminderTaskProgram_DataAreaName";

		/// <summary>
		/// リマインダータスク対象処理　データアクセスクラスのコンストラクタです。
		/// </summary>
		public DAReminderTaskProgram()
		{
		}

		/// <summary>
		/// データ１件を読む
		/// </summary>
		/// <param name="reader">解析するデータベース行</param>
		/// <returns>データ</returns>
		private BEReminderTaskProgram Read1Record(IDataReader reader)
		{
			// Positions follow Select's list: TP.TaskId, TP.AppId, SI.Name, TP.ProgramId,
			// TP.ProgramName, TP.DataAreaName.
			BEReminderTaskProgram entity = new BEReminderTaskProgram();
			int index = 0;
			entity.TaskId = reader.GetInt32(index++);
			entity.AppId = TableGateway.FromDBString(reader, index++);
			// AppName comes from the LEFT JOIN and is null when the AppId has no row in
			// Common_App_SystemInfo; ProgramName, by contrast, is stored in the task program table
			// itself.
			entity.AppName = TableGateway.FromDBString(reader, index++);
			entity.ProgramId = TableGateway.FromDBString(reader, index++);
			entity.ProgramName = TableGateway.FromDBString(reader, index++);
			entity.DataAreaName = TableGateway.FromDBString(reader, index++);
			return entity;
		}

		/// <summary>
		///  条件指定のWhere文を設定します。
		/// </summary>
		/// <param name="whereQuery">ビルダー</param>
		/// <param name="beCondition">条件</param>
		/// <param name="prefix">プリフィックス</param>
		internal static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEReminderTaskProgramCondition beCondition, string prefix = null)
		{
			// TaskId is the only filter, applied with its operator and either a single value or a
			// collection; the prefix qualifies the column name, as in "TP.TaskId".
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.TaskIdOperator, prefix + "TaskId", beCondition.TaskId, beCondition.TaskIdCollection);
		}

		/// <summary>
		/// リマインダータスク対象処理　データアクセス層の取得を行うメソッドです。
		/// </summary>
		/// <param name="beCondition">主キー値</param>
		/// <returns>BEReminderTaskProgram[]</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEReminderTaskProgram> Select(BEReminderTaskProgramCondition beCondition)
		{
			var beList = new List<BEReminderTaskProgram>();
			var gateway = new Reminder_Global_TaskProgramGateway();

			var query = new StringBuilder();
			// Besides the joined name, each row carries the task program table's own AppId,
			// ProgramId, ProgramName and DataAreaName.
			query.Append("SELECT TP.TaskId, TP.AppId, SI.Name, TP.ProgramId, TP.ProgramName, TP.DataAreaName FROM " + gateway.TableName + " AS TP ");
			query.Append("LEFT JOIN Common_App_SystemInfo AS SI ON TP.AppId = SI.AppId ");
			var whereQuery = new WhereQueryBuilder(query);
			// "TP." qualifies TaskId with the alias used in the FROM clause of this joined query.
			AppendWherePhrase(whereQuery, beCondition, "TP.");
			if (!string.IsNullOrEmpty(beCondition.Sort))
			{
				// Sort is appended as raw text, so it must use column names or aliases that are
				// valid in this join, such as TP.ProgramId.
				query.Append(" ORDER BY " + beCondition.Sort);
			}

			using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
			{
				while (reader.Read()) beList.Add(this.Read1Record(reader));
			}

			return beList;
		}

		/// <summary>
		/// リマインダータスク対象処理データアクセス層の取得を行うメソッドです。
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <returns>アプリケーション名</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual string SelectAppName(string appId)
		{
			// The gateway only executes the reader; the query names Common_App_SystemInfo directly
			// rather than gateway.TableName.
			var gateway = new Reminder_Global_TaskProgramGateway();

			var query = new StringBuilder();
			query.Append("SELECT Name FROM Common_App_SystemInfo ");
			var whereQuery = new WhereQueryBuilder(query);
			// AppId is matched with length 10, the same size used by the insert parameter.
			whereQuery.AppendString("AppId", appId, 10);

			string ret = null;
			using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
			{
				// Only the first row is read, and the result stays null when no row matches.
				if (reader.Read()) ret = TableGateway.FromDBString(reader, 0);
			}
			return ret;
		}

		/// <summary>
		/// リマインダータスク対象処理 複数登録処理
		/// </summary>
		/// <param name="beInserts">リマインダータスク対象処理</param>
		/// <returns>登録した行</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEReminderTaskProgram> BatchInsert(List<BEReminderTaskProgram> beInserts)
		{
			// A null or empty input returns a new empty list without executing anything.
			if (beInserts == null || beInserts.Count == 0)
			{
				return new List<BEReminderTaskProgram>();
			}

			// Gateway作成まで
			var gateway = new Reminder_Global_TaskProgramGateway();

			// 更新するデータを設定するまで
			var fieldList = CreateInsertProgramCommandDataList();

			// SQLを実行するまで
			var runner = new BatchInsertCommand<BEReminderTaskProgram>(gateway.TableName, 10, fieldList, null);

			// 登録実行
			runner.Execute(beInserts);

			// The caller receives the same list instance it passed in.
			return beInserts;
		}

		/// <summary>
		/// TaskProgramテーブルに対してINSERTする際の条件をリストで作成する
		/// </summary>
		/// <returns>更新内容のリスト</returns>
		private static List<BatchCommandData<BEReminderTaskProgram>> CreateInsertProgramCommandDataList()
		{
			// The sizes given here (AppId and ProgramId 10, ProgramName 128, DataAreaName 20) set
			// the parameter lengths used by BatchInsertCommand.
			var fieldFuncList = new List<BatchCommandData<BEReminderTaskProgram>>();

			// TaskId
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskProgram>("TaskId", DbType.Int32, null, program => program.TaskId));

			// AppId
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskProgram>("AppId", DbType.String, 10, program => TableGateway.ToDBString(program.AppId)));

			// ProgramId
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskProgram>("ProgramId", DbType.String, 10, program => TableGateway.ToDBString(program.ProgramId)));

			// ProgramName
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskProgram>("ProgramName", DbType.String, 128, program => TableGateway.ToDBString(program.ProgramName)));

			// DataAreaName
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskProgram>("DataAreaName", DbType.String, 20, program => TableGateway.ToDBString(program.DataAreaName)));

			return fieldFuncList;
		}

		/// <summary>
		/// 条件指定のリマインダータスク対象処理情報を削除します。
		/// </summary>
		/// <param name="beCondition">主キー値</param>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int DeleteByCondition(BEReminderTaskProgramCondition beCondition)
		{
			var gateway = new Reminder_Global_TaskProgramGateway();
			var query = new StringBuilder();
			query.Append("DELETE FROM  " + gateway.TableName);
			var whereQuery = new WhereQueryBuilder(query);
			// The DELETE statement has no alias, so a null prefix leaves TaskId unqualified.
			AppendWherePhrase(whereQuery, beCondition, null);
			// Returns the count reported by ExecuteCommand for this delete.
			return gateway.Database.ExecuteCommand(query.ToString(), whereQuery.Parameters.ToArray());
		}

	}
}
