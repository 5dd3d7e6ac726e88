/*
 * Reads and writes reminder task rows. The Select, SelectIdList and SelectCount methods build SQL
 * in a StringBuilder, let AppendWherePhrase add filter clauses and their parameters, run the query
 * through the task table gateway and map the rows. Insert and BatchInsert take new identifiers
 * from the ID generator for the Reminder unit, while Update and BatchUpdate rewrite rows keyed by
 * Id and stamp the update time. Delete gathers closed, disabled or memberless task IDs, removes
 * their child rows and task rows in batches, then purges the schedules, activities and files that
 * no task uses any more. Each method creates its own gateway or Database object, so no state is
 * shared between calls.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Remoting.Lifetime;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BusinessEntity;

namespace TORMETO.Reminder.DataAccess
{
  /// <summary>
  /// リマインダータスク テーブル Data Access 実装
  /// </summary>
  [ExceptionContext("リマインダータスク", "DARMT000900", ServerLayerType.DataAccess)] 
  [LoggingContext()]
  [SessionContext(SessionMode.FullAuto)]
  internal class DAReminderTask : ContextBoundObject
  {
    /// <summary>
    /// テーブル名称等使用
    /// </summary>
    internal const string Subject = "リマインダータスク";
    
    /// <summary>
    /// エラーメッセージ用コード
    /// </summary>
    internal const string Code = "DARMT";

    /// <summary>
    /// リマインダータスク 主キー
    /// </summary>
    internal const string PK_ReminderTask = "PK_ReminderTask";

    /// <summary>
    /// ユニットID
    /// </summary>
    internal const string UnitId = "Reminder";
    
    #region "コンストラクタ"

    /// <summary>
    /// インスタンスを生成する
    /// </summary> 
    public DAReminderTask()
    {
      // 何もしない
    }
    #endregion
    
    #region "ヘルパ関数"

    /// <summary>
    /// フィールドの値を引数のビジネスエンティティクラスオブジェクトに格納する
    /// </summary>
    /// <param name="reader">データリーダー</param>
    /// <returns>リマインダータスク ビジネスエンティティクラス</returns>
    protected BEReminderTask Read1Record(IDataReader reader)
    {
      BEReminderTask beRecorded = new BEReminderTask();

      int i = 0;

      // Columns are read by position, so the query's column order must be Id, ScheduleId, Name,
      // Message, Status, StartDate, DueDate, CreateTime, UpdateTime; a different SELECT list would
      // shift every field. Id, Status and StartDate are read directly, while the other columns go
      // through the TableGateway FromDB helpers.
      beRecorded.Id = reader.GetInt32(i++);
			beRecorded.ScheduleId = TableGateway.FromDBInt(reader, i++);
			beRecorded.Name = TableGateway.FromDBString(reader, i++);
			beRecorded.Message = TableGateway.FromDBString(reader, i++);
			// The stored Int16 is cast straight to the enum, so an unknown number becomes an
			// undefined enum value rather than an error.
			beRecorded.Status = (ReminderTaskStatus)reader.GetInt16(i++);
			beRecorded.StartDate = reader.GetDateTime(i++);
			beRecorded.DueDate = TableGateway.FromDBDateTime(reader, i++);
			beRecorded.CreateTime = TableGateway.FromDBDateTime(reader, i++);
			beRecorded.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

      return beRecorded;
    }

    #endregion

		/// <summary>
		/// WhereQueryBuilderオブジェクトにQueryおよびパラメータを追加します。
		/// </summary>
		internal static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEReminderTaskCondition beCondition)
		{
			// Each helper call adds one filter for a condition field; Id, ScheduleId and Status
			// each take an operator, a single value and a collection.
			WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
			WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.ScheduleIdOperator, "ScheduleId", beCondition.ScheduleId, beCondition.ScheduleIdCollection, 0);
			WhereQueryBuilderHelper.Append<ReminderTaskStatus>(whereQuery, beCondition.StatusOperator, "Status", beCondition.Status, beCondition.StatusCollection);
			whereQuery.AppendRange<DateTime>("UpdateTime", beCondition.UpdateTimeRange);

			// 担当者に関する抽出条件
			if (beCondition.MemberCondition != null)
			{
				// SQLの入れ子になる部分のパラメータはリマインダータスク担当者テーブルのデータアクセスクラスに委譲する
				WhereQueryBuilder whereMember = new WhereQueryBuilder();
				// The member filters are built in a separate builder with the "TM." prefix so that
				// their column names refer to the member table alias used in the subquery below.
				DAReminderTaskMember.AppendWherePhrase(whereMember, beCondition.MemberCondition, "TM.");

				StringBuilder subQuery = new StringBuilder();
				subQuery.Append("Id IN(");
				subQuery.Append("SELECT TaskId FROM Reminder_Global_TaskMember AS TM");
				// Appending the builder inserts its generated WHERE text into the subquery.
				subQuery.Append(whereMember);
				subQuery.Append(")");

				// The subquery keeps only tasks with at least one matching member row.
				whereQuery.AppendSubQuery(subQuery.ToString());
				// The subquery text names placeholders whose values sit only in whereMember, so
				// they are copied into the outer parameter list; without this the query would run
				// with unbound parameters.
				whereQuery.Parameters.AddRange(whereMember.Parameters);
			}
		}

    /// <summary>
    /// 検索条件指定して一致する行を返す
    /// </summary>
    /// <param name="beCondition">検索条件クラス</param>
    /// <returns>リマインダータスク ビジネスエンティティクラス一覧</returns>
    [MethodException(ExceptionVerbType.Select)]
    [TransactionSupport(TransactionMode.Supported)]
    public virtual List<BEReminderTask> Select(BEReminderTaskCondition beCondition)
    {
      List<BEReminderTask> beRecords = new List<BEReminderTask>();

			Reminder_Global_TaskGateway table = new Reminder_Global_TaskGateway();

			//クエリ作成
			StringBuilder query = new StringBuilder();
			// A positive MaxCount caps the result, for example MaxCount 50 returns at most 50
			// rows, while zero or a negative value returns every match.
			if (beCondition.MaxCount > 0)
			{
				// ヒット件数上限数設定
				query.Append(table.MakeSelectTopPhrase(beCondition.MaxCount));
			}
			else
			{
				query.Append(table.SelectPhrase);
			}
			if (beCondition.WithUpdateLock)
			{
				// The lock hint follows the SELECT phrase so that it comes before the WHERE clause
				// added next.
				query.Append(" " + DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			// WHERE分の作成
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
			// The builder wraps the same StringBuilder, so the WHERE clause lands directly in
			// query; ORDER BY and the trailing limit must therefore be appended after this call.
			AppendWherePhrase(whereQuery, beCondition);

			// 並び替え
			if (!string.IsNullOrEmpty(beCondition.Sort))
			{
				// Sort is inserted as raw text, so it must be a valid ORDER BY list for this
				// table.
				query.Append(" ORDER BY " + beCondition.Sort);
			}

			if (beCondition.MaxCount > 0)
			{
				// This limit form is placed after ORDER BY, where that clause follows the sort in
				// PostgreSQL.
				query.Append(" " + DatabaseFactory.GetTopForPostgeSql(beCondition.MaxCount));
			}

			// 照会
			using (IDataReader dr = table.ExecuteReader(query, whereQuery.Parameters))
			{
				while(dr.Read())
				{
					// Read1Record maps each row in turn, so the list keeps the database order,
					// which is the Sort order when one is given.
					beRecords.Add(Read1Record(dr));
				}
			}

			return beRecords;
    }

		/// <summary>
		/// 検索条件指定して一致する行のIDのみを返す
		/// </summary>
		/// <param name="beCondition">検索条件クラス</param>
		/// <returns>リマインダータスク IDリスト</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<int> SelectIdList(BEReminderTaskCondition beCondition)
		{
			List<int> ids = new List<int>();
			Reminder_Global_TaskGateway table = new Reminder_Global_TaskGateway();

			// クエリ
			StringBuilder query = new StringBuilder();
			if (beCondition.MaxCount > 0)
			{
				// Only the Id column is selected, and the top clause sits right after SELECT as
				// SQL Server requires.
				query.Append("SELECT " + DatabaseFactory.GetTopForSqlServer(beCondition.MaxCount) + " Id FROM " + table.TableName + " ");
			}
			else
			{
				query.Append("SELECT Id FROM " + table.TableName + " ");
			}

			// WHERE分の作成
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
			// The same filters as Select are used, so for a given condition both methods match the
			// same rows.
			AppendWherePhrase(whereQuery, beCondition);

			// 並び替え
			if (!string.IsNullOrEmpty(beCondition.Sort))
			{
				query.Append(" ORDER BY " + beCondition.Sort);
			}

			if (beCondition.MaxCount > 0)
			{
				// As in Select, the trailing limit follows the optional ORDER BY.
				query.Append(" " + DatabaseFactory.GetTopForPostgeSql(beCondition.MaxCount));
			}

			// 照会
			using (IDataReader dr = table.ExecuteReader(query, whereQuery.Parameters))
			{
				while(dr.Read())
				{
					ids.Add(dr.GetInt32(0));
				}
			}

			return ids;
		}

    /// <summary>
    /// 検索条件指定して一致する件数を返す
    /// </summary>
    /// <param name="beCondition">検索条件クラス</param>
    /// <returns>条件に一致する件数</returns>
    [MethodException(ExceptionVerbType.Select)]
    [TransactionSupport(TransactionMode.Supported)]
    public virtual int SelectCount(BEReminderTaskCondition beCondition)
    {
			int ret = 0;

			Reminder_Global_TaskGateway table = new Reminder_Global_TaskGateway();

			// クエリ
			StringBuilder query = new StringBuilder();
			// Neither MaxCount nor Sort is applied, so the count covers all matching rows.
			query.Append(table.SelectCountPhrase);

			// WHERE分の作成
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
			AppendWherePhrase(whereQuery, beCondition);

			// 照会
			using (IDataReader dr = table.ExecuteReader(query, whereQuery.Parameters))
			{
				// A count query returns one row, and its first column holds the total.
				dr.Read();
				ret = dr.GetInt32(0);
			}

			return ret;
    }

    /// <summary>
    /// 新規挿入する
    /// </summary>
    /// <param name="beInsert">挿入する行のデータ</param>
    /// <returns>挿入した行</returns>
    [MethodException(ExceptionVerbType.Insert)]
    [TransactionSupport(TransactionMode.Supported)]
    public virtual BEReminderTask Insert(BEReminderTask beInsert)
    {
			Reminder_Global_TaskGateway table = new Reminder_Global_TaskGateway();
			// The generator is scoped to the Reminder unit and issues a number per table name.
			DAIdGenerator idGen = new DAIdGenerator(DAReminderTask.UnitId);

			// The new Id is written back into the passed entity, so the caller's object and the
			// returned value are the same instance.
			beInsert.Id = idGen.New(table.TableName);
			// Any creation or update time on the incoming entity is overwritten with the current
			// time.
			beInsert.CreateTime = DateTime.Now;
			beInsert.UpdateTime = DateTime.Now;

      // The arguments are positional and must follow the gateway's column order; the enum is cast
      // to short to match the Int16 column.
      table.Insert
      (
				TableGateway.ToDBInt(beInsert.Id),		// ID
				TableGateway.ToDBInt(beInsert.ScheduleId),		// スケジュールID
				TableGateway.ToDBString(beInsert.Name),		// タスク名
				TableGateway.ToDBString(beInsert.Message),		// タスク内容
				(short)beInsert.Status,		// ステータス
				beInsert.StartDate,		// 掲載開始日
				TableGateway.ToDBDateTime(beInsert.DueDate),		// 期限日
				TableGateway.ToDBDateTime(beInsert.CreateTime),		// システム登録日
				TableGateway.ToDBDateTime(beInsert.UpdateTime)		// システム更新日
      );

      return beInsert;
    }
		
		/// <summary>
		/// 行の集合を新規挿入する
		/// </summary>
		/// <param name="beInserts">挿入する行の集合</param>
		/// <returns>挿入した行の集合</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEReminderTask> BatchInsert(List<BEReminderTask> beInserts)
		{
			// Null or empty input returns a new empty list without touching the database or the ID
			// generator.
			if (beInserts == null || beInserts.Count == 0)
			{
				return new List<BEReminderTask>();
			}

			Reminder_Global_TaskGateway table = new Reminder_Global_TaskGateway();

			// コマンド定義データの作成
			List<BatchCommandData<BEReminderTask>> commandDatas = CreateInsertTaskCommandDataList();

			// IDの採番
			DAIdGenerator idGen = new DAIdGenerator(DAReminderTask.UnitId);
			// One call requests beInserts.Count identifiers, and its result is handed to the batch
			// command; this method itself does not write Id into the entities.
			int id = idGen.New(table.TableName, beInserts.Count);
			// An imported task keeps the times it carries; only a task without them gets now.
			foreach (BEReminderTask beInsert in beInserts)
			{
				if (beInsert.CreateTime.IsEmpty()) beInsert.CreateTime = DateTime.Now;
				if (beInsert.UpdateTime.IsEmpty()) beInsert.UpdateTime = DateTime.Now;
			}

			// DB挿入
			BatchInsertCommand<BEReminderTask> command = new BatchInsertCommand<BEReminderTask>(table.TableName, 10, commandDatas, null, id);
			// Every entity in the list is passed to the command, which builds each row from the
			// accessors in commandDatas.
			command.Execute(beInserts);

			// The same list instance is returned, carrying any times filled in above.
			return beInserts;
		}

		/// <summary>
		/// リマインダータスク情報挿入用コマンドデータを作成する
		/// </summary>
		/// <returns>リマインダータスク情報挿入用コマンド定義データのリスト</returns>
		private static List<BatchCommandData<BEReminderTask>> CreateInsertTaskCommandDataList()
		{
			List<BatchCommandData<BEReminderTask>> commandDatas = new List<BatchCommandData<BEReminderTask>>();

			// Each entry gives a column name, its DbType, a size for string columns (null
			// otherwise) and an accessor that pulls the value from a task.
			commandDatas.Add(new BatchCommandData<BEReminderTask>("Id", DbType.Int32, null, task => TableGateway.ToDBInt(task.Id))); // ID
			commandDatas.Add(new BatchCommandData<BEReminderTask>("ScheduleId", DbType.Int32, null, task => TableGateway.ToDBInt(task.ScheduleId))); // スケジュールID
			// The 90 and 1000 sizes for Name and Message match the sizes declared in BatchUpdate.
			commandDatas.Add(new BatchCommandData<BEReminderTask>("Name", DbType.String, 90, task => TableGateway.ToDBString(task.Name))); // タスク名
			commandDatas.Add(new BatchCommandData<BEReminderTask>("Message", DbType.String, 1000, task => TableGateway.ToDBString(task.Message))); // タスク内容
			commandDatas.Add(new BatchCommandData<BEReminderTask>("Status", DbType.Int16, null, task => (short)task.Status)); // ステータス
			commandDatas.Add(new BatchCommandData<BEReminderTask>("StartDate", DbType.DateTime, null, task => task.StartDate)); // 掲載開始日
			commandDatas.Add(new BatchCommandData<BEReminderTask>("DueDate", DbType.DateTime, null, task => TableGateway.ToDBDateTime(task.DueDate))); // 期限日
			commandDatas.Add(new BatchCommandData<BEReminderTask>("CreateTime", DbType.DateTime, null, task => TableGateway.ToDBDateTime(task.CreateTime))); // システム登録日
			commandDatas.Add(new BatchCommandData<BEReminderTask>("UpdateTime", DbType.DateTime, null, task => TableGateway.ToDBDateTime(task.UpdateTime))); // システム更新日

			return commandDatas;
		}
    /// <summary>
    /// 削除条件を指定して削除する
    /// </summary>
    /// <param name="condition">タスク削除条件</param>
    [MethodException(ExceptionVerbType.Delete)]
    [TransactionSupport(TransactionMode.Supported)]
    public virtual void Delete(BEReminderTaskEraseCondition condition)
    {
      Database db = new Database();

      // 引数の条件に一致するタスクを取得
      DateTime deleteDate = condition.DeleteDate.Date.AddDays(1);     // 削除日の午前０時以前、つまり翌日10/20/0:00:00以前に期限が切れているものを削除する
      StringBuilder sbTask = new StringBuilder();
      sbTask.Append("SELECT Id FROM Reminder_Global_Task ");
      // A task is chosen when it is closed and was last updated before that cutoff, when it is
      // disabled whatever its dates, or when none of its member rows points to an existing system
      // user.
      sbTask.Append("WHERE (Status = @StatusClose AND UpdateTime < @UpdateTime) ");
      sbTask.Append("OR (Status = @StatusDisable) ");
      // A task with no member rows at all also passes this NOT IN test and is deleted.
      sbTask.Append("OR (Id NOT IN(");
      sbTask.Append("SELECT TaskId FROM Reminder_Global_TaskMember ");
      sbTask.Append("WHERE SystemUserId IN(SELECT UserId FROM Common_Global_SystemUser) ");
      sbTask.Append(")) ");
      List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
      parameterList.Add(DatabaseFactory.CreateParameter("@StatusClose", DbType.Int16, ReminderTaskStatus.Close));
      parameterList.Add(DatabaseFactory.CreateParameter("@StatusDisable", DbType.Int16, ReminderTaskStatus.Disable));
      parameterList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, deleteDate));

      List<int> taskIdList = new List<int>();
      using (IDataReader reader = db.ExecuteReader(sbTask.ToString(), parameterList.ToArray(), CommandBehavior.Default))
      {
        while(reader.Read())
        {
          taskIdList.Add(reader.GetInt32(0));
        }
      }

      // IDs are deleted in slices of 100, so 250 IDs give slices starting at 0, 100 and 200 with
      // 100, 100 and 50 IDs.
      const int maxIn = 100;     // インナー数の最大数　Oracleで1000迄は問題がない事を確認。
      for (int idIndex = 0; idIndex < taskIdList.Count; idIndex += maxIn)
      {
        // タスク情報削除
        WhereQueryBuilder whereQuery = new WhereQueryBuilder();
        // Skip and Take select the current slice, and the builder turns it into a TaskId IN clause
        // with its own parameters.
        whereQuery.AppendCollection<int>("TaskId", taskIdList.Skip(idIndex).Take(maxIn).ToList<int>());

        StringBuilder sb_del = new StringBuilder();
        // The child tables are cleared before the task rows, all in one command per slice.
        sb_del.Append(string.Format("DELETE FROM {0} {1};", "Reminder_Global_Activity",  whereQuery));
        sb_del.Append(string.Format("DELETE FROM {0} {1};", "Reminder_Global_TaskFile", whereQuery));
        sb_del.Append(string.Format("DELETE FROM {0} {1};", "Reminder_App_TaskProgram", whereQuery));
        sb_del.Append(string.Format("DELETE FROM {0} {1};", "Reminder_Global_CheckListItem", whereQuery));
        sb_del.Append(string.Format("DELETE FROM {0} {1};", "Reminder_Global_TaskMember", whereQuery));
        // The task table keys on Id rather than TaskId, so the same clause text is reused by
        // renaming the column, and it keeps using the same parameters.
        sb_del.Append("DELETE FROM Reminder_Global_Task " + whereQuery.ToString().Replace("TaskId IN", "Id IN") + ";");

        db.ExecuteCommand(sb_del.ToString(), whereQuery.Parameters.ToArray());
      }


      // 削除対象タスクで利用しているスケジュールは削除する
      List<string> queryList = new List<string>();
      List<IDbDataParameter> parameterList2 = new List<IDbDataParameter>();

      StringBuilder sbSchedule = new StringBuilder();
      sbSchedule.Append("DELETE FROM Reminder_Global_Schedule ");
      // Runs after the task deletions, so only schedules still used by a remaining task with
      // ScheduleId greater than zero are kept; every other schedule row is removed.
      sbSchedule.Append("WHERE(Id NOT IN (SELECT TA.ScheduleId FROM Reminder_Global_Task AS TA WHERE (ScheduleId > @TA_ScheduleId))) ");
      queryList.Add(sbSchedule.ToString());
      parameterList2.Add(DatabaseFactory.CreateParameter("@TA_ScheduleId", DbType.Int32, 0));

      // リマインダー掲示板情報を削除する
      StringBuilder sbActivity = new StringBuilder();
      sbActivity.Append("DELETE FROM Reminder_Global_Activity ");
      WhereQueryBuilder wqbActivity = new WhereQueryBuilder(sbActivity);
      // Activities with TaskId 0 are not tied to a task, and those created on or before the cutoff
      // are purged.
      wqbActivity.Append<int>("TaskId", 0);
      WhereQueryBuilderHelper.Append<DateTime>(wqbActivity, WhereQueryOperator.LessEqual, "CreateTime", deleteDate, null);
      queryList.Add(sbActivity.ToString());
      parameterList2.AddRange(wqbActivity.Parameters);

      // リマインダータスク添付ファイルで、タスク情報削除されたファイルを削除する
      StringBuilder sbTaskFile = new StringBuilder();
      sbTaskFile.Append("DELETE FROM Reminder_Global_TaskFile ");
      // This removes files whose task no longer exists, including any left by earlier deletions.
      sbTaskFile.Append("WHERE TaskId NOT IN (SELECT Id FROM Reminder_Global_Task) ");
      queryList.Add(sbTaskFile.ToString());

      // The three statements run together as one command, sharing a single parameter list.
      db.ExecuteCommand(string.Join("; ", queryList.ToArray()), parameterList2.ToArray());
    }

    /// <summary>
    /// 行の内容を更新する
    /// </summary>
    /// <param name="beUpdate">更新する行のデータ</param>
    /// <returns>更新後の行</returns>
    [MethodException(ExceptionVerbType.Update)]
    [TransactionSupport(TransactionMode.Supported)]
    public virtual BEReminderTask Update(BEReminderTask beUpdate, out int updatedCount)
    {
			Reminder_Global_TaskGateway table = new Reminder_Global_TaskGateway();
			// Only UpdateTime is refreshed; CreateTime is written back from the entity as it
			// stands.
			beUpdate.UpdateTime = DateTime.Now;
			
			// updatedCount receives the gateway's result, so a caller can see when no row matched
			// the given Id.
			updatedCount = table.Update
      (
				TableGateway.ToDBInt(beUpdate.Id),		// ID
				TableGateway.ToDBInt(beUpdate.ScheduleId),		// スケジュールID
				TableGateway.ToDBString(beUpdate.Name),		// タスク名
				TableGateway.ToDBString(beUpdate.Message),		// タスク内容
				(short)beUpdate.Status,		// ステータス
				beUpdate.StartDate,		// 掲載開始日
				TableGateway.ToDBDateTime(beUpdate.DueDate),		// 期限日
				TableGateway.ToDBDateTime(beUpdate.CreateTime),		// システム登録日
				TableGateway.ToDBDateTime(beUpdate.UpdateTime)		// システム更新日
      );

      return beUpdate;
    }

		/// <summary>
		/// 行の集合を更新する
		/// </summary>
		/// <param name="beUpdates">更新する行の集合</param>
		/// <returns>更新後の行の集合</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEReminderTask> BatchUpdate(List<BEReminderTask> beUpdates)
		{
			if (beUpdates == null)
			{
				// Null is rejected here, while BatchInsert treats it as empty input.
				throw new ArgumentNullException();
			}

			if (beUpdates.Count == 0)
			{
				// An empty list comes back as the same instance and no command is prepared.
				return beUpdates;
			}
			
			 // テーブル名
			var GetInstanceResult = new Reminder_Global_TaskGateway();
			var tableName = GetInstanceResult.TableName;

			// SQL文
			UpdateCommandBuilder whereQuery = new UpdateCommandBuilder(tableName);

			// Each Append adds one SET column with its type, and strings also get a size;
			// CreateTime is left out, so batch updates never change it.
			whereQuery.Append("ScheduleId", DbType.Int32);
			whereQuery.Append("Name", DbType.String, 90);
			whereQuery.Append("Message", DbType.String, 1000);
			whereQuery.Append("Status", DbType.Int16);
			whereQuery.Append("StartDate", DbType.DateTime);
			whereQuery.Append("DueDate", DbType.DateTime);
			whereQuery.Append("UpdateTime", DbType.DateTime);

			// This builder shares the update builder's buffer and parameter list, so the Id filter
			// and its parameter join the same UPDATE statement.
			var whereQueryAtom = new WhereQueryBuilder(whereQuery.Buffer, whereQuery.Parameters);
			whereQueryAtom.Append("Id", DbType.Int32);

			// 更新実行
			Database database = new Database();
			// The statement is prepared once and then reused for every entity in the loop.
			database.CreatePreparedCommand(whereQuery.ToString(), whereQuery.GetParameterArray());

			beUpdates.ForEach(beUpdate =>
			{
				beUpdate.UpdateTime = DateTime.Now;
				// Values are positional and must follow the parameter order: the seven SET columns
				// in their Append order, then Id last.
				List<object> list = new List<object>();
				list.Add(TableGateway.ToDBInt(beUpdate.ScheduleId));
				list.Add(TableGateway.ToDBString(beUpdate.Name));
				list.Add(TableGateway.ToDBString(beUpdate.Message));
				list.Add((short)beUpdate.Status);
				list.Add(beUpdate.StartDate);
				list.Add(TableGateway.ToDBDateTime(beUpdate.DueDate));
				list.Add(TableGateway.ToDBDateTime(beUpdate.UpdateTime));
				list.Add(TableGateway.ToDBInt(beUpdate.Id));
				database.ExecutePreparedCommand(list.ToArray());
			});
			// Rows are handed over one at a time in the loop, then this call runs once after it,
			// and ClearPreparedCommand releases the prepared command.
			database.ExecuteBufferingPreparedCommand();
			database.ClearPreparedCommand();

			return beUpdates;
		}
  }
}
