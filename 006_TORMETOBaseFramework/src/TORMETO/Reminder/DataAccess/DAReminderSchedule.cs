/*
 * Provides data access for reminder schedule rows: it builds filtered SELECT, count and id-list
 * queries, and runs single and batch inserts, updates and deletes through a gateway for the
 * schedule table. The three query methods share AppendWherePhrase, so one condition object filters
 * all of them the same way. Select and SelectIdList then add an ORDER BY taken from the condition,
 * but only after it passes the SortPhrasePattern check. Select turns each row into an entity with
 * Read1Record, which reads columns by position. The insert paths take new ids from DAIdGenerator
 * under UnitId and stamp creation and update times before writing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Reminder.DataAccess
{
    /// <summary>リマインダースケジュールのデータアクセスレイヤです。</summary>
    [ExceptionContextAttribute("リマインダースケジュール", "DARMS000900", ServerLayerType.DataAccess)]
    [LoggingContextAttribute]
    [SessionContextAttribute(SessionMode.FullAuto)]
    class DAReminderSchedule : ContextBoundObject
    {
        #region 定数宣言
        /// <summary>
        /// Subject and Code match the values in the class ExceptionContextAttribute; Code is the
        /// prefix of its "DARMS000900" code.
        /// </summary>
        internal const string Subject = "リマインダースケジュール";
        internal const string Code = "DARMS";

        /// <summary>
        /// Holds only the primary key name as a string; no method in this class reads it.
        /// </summary>
        internal const string PK_ReminderSchedule = "PK_ReminderSchedule";

        /// <summary>ユニットID</summary>
        internal const string UnitId = "Reminder";

        /// <summary>並び替え指定に使用できる文字</summary>
        private static readonly Regex SortPhrasePattern = new Regex(@"^[\w\.\[\],\s]+$");
        #endregion

        #region コンストラクタ定義
        #endregion

        #region メソッド定義
        /// <summary>
        /// 読み込みレコードを作成します。
        /// </summary>
        /// <param name="reader">データリーダ</param>
        /// <returns>BE</returns>
        protected BEReminderSchedule Read1Record(IDataReader reader)
        {
            // Columns are read by position, so the gateway's SelectPhrase must list exactly these
            // nine columns in this order (Id, Name, Message, ScheduleType, StartDate, DueDate,
            // EndDate, CreateTime, UpdateTime).
            var schedule = new BEReminderSchedule();

            int i = 0;
            schedule.Id = reader.GetInt32(i++);
            schedule.Name = TableGateway.FromDBString(reader, i++); ;
            schedule.Message = TableGateway.FromDBString(reader, i++); ;
            // The column is read as a 16-bit integer and cast, which matches the short that
            // Insert, Update and the batch mapping write.
            schedule.ScheduleType = (ReminderScheduleType)reader.GetInt16(i++);
            // StartDate and EndDate are read directly with GetDateTime, while DueDate and the two
            // timestamps go through FromDBDateTime.
            schedule.StartDate = reader.GetDateTime(i++);
            schedule.DueDate = TableGateway.FromDBDateTime(reader, i++);
            schedule.EndDate = reader.GetDateTime(i++); ;
            schedule.CreateTime = TableGateway.FromDBDateTime(reader, i++);
            schedule.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

            return schedule;
        }

        /// <summary>
        /// スケジュールのWHERE条件を構築します。
        /// </summary>
        /// <param name="whereQuery">WHERE句を構築するクラス</param>
        /// <param name="beCondition">検索条件中間クラス</param>
        internal static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEReminderScheduleCondition beCondition)
        {
            // ID
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);

            // タスク担当者
            if (!string.IsNullOrEmpty(beCondition.TaskMemberSystemUserId))
            {
                // Walks from schedule to task to task member, for example a user on task 7 that
                // belongs to schedule 3 keeps schedule 3 in the result.
                StringBuilder taskQuery = new StringBuilder();
                taskQuery.Append("Id IN(");
                taskQuery.Append("SELECT TA.ScheduleId FROM Reminder_Global_Task AS TA ");
                taskQuery.Append("WHERE TA.Id IN(");
                taskQuery.Append("SELECT TM.TaskId FROM Reminder_Global_TaskMember AS TM ");
                taskQuery.Append("WHERE (TM.SystemUserId = @TM_SystemUserId) ");
                taskQuery.Append(")");
                taskQuery.Append(")");
                whereQuery.AppendSubQuery(taskQuery.ToString());

                // The user id is bound as a string parameter of size 90 instead of being written
                // into the SQL text.
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("TM_SystemUserId", DbType.String, 90, beCondition.TaskMemberSystemUserId));
            }

            // 状態が未処理のタスクを１つでも含むスケジュールのみ取得するかどうか
            if (beCondition.HasAvailableTask.HasValue)
            {
                // True keeps schedules that have at least one matching task, false keeps those
                // that have none; null adds no filter at all.
                StringBuilder taskQuery = new StringBuilder();
                if (beCondition.HasAvailableTask.Value) taskQuery.Append("Id IN(");
                else taskQuery.Append("Id NOT IN(");
                taskQuery.Append("SELECT TA.ScheduleId FROM Reminder_Global_Task AS TA ");
                // Counts a task only when its status is anything other than Disabled and its
                // ScheduleId is greater than 0, with both values bound as parameters below.
                taskQuery.Append("WHERE NOT(TA.Status = @TA_Status) ");
                taskQuery.Append("AND (TA.ScheduleId > @TA_ScheduleId) ");
                taskQuery.Append(")");
                whereQuery.AppendSubQuery(taskQuery.ToString());

                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("TA_Status", DbType.Int16, ReminderTaskStatus.Disabled));
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("TA_ScheduleId", DbType.Int32, 0));
            }
        }


        /// <summary>
        /// 条件付でデータを取得します。
        /// </summary>
        /// <param name="beCondition">検索条件中間クラス</param>
        /// <returns>条件にマッチしたリマインダースケジュールのレコード</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEReminderSchedule> Select(BEReminderScheduleCondition beCondition)
        {
            var schedules = new List<BEReminderSchedule>();
            Reminder_Global_ScheduleGateway gate = new Reminder_Global_ScheduleGateway();

            StringBuilder sql = new StringBuilder(gate.SelectPhrase);
            // The lock hint is appended right after the select phrase and before the WHERE builder
            // adds conditions, so it lands between the table and the WHERE clause.
            if (beCondition.WithUpdateLock)
            {
                sql.Append(" " + DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);
            AppendWherePhrase(whereQuery, beCondition);

            // 並び替え：指定があれば指定の並び替えを行う
            if (!string.IsNullOrEmpty(beCondition.Sort))
            {
                // Only word characters, dots, square brackets, commas and whitespace are allowed,
                // so "StartDate DESC, [Id]" passes but any text with a quote, semicolon,
                // parenthesis or dash throws before it reaches the SQL.
                if (!SortPhrasePattern.IsMatch(beCondition.Sort)) throw new ArgumentException("Sort");
                // ORDER BY must come after AppendWherePhrase has written its conditions into the
                // same builder.
                sql.Append(" ORDER BY " + beCondition.Sort);
            }

            using (IDataReader reader = gate.ExecuteReader(sql, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    schedules.Add(this.Read1Record(reader));
                }
            }

            return schedules;
        }


        /// <summary>
        /// スケジュールの条件にマッチしたIDを返します。
        /// </summary>
        /// <param name="beCondition">検索条件中間クラス</param>
        /// <returns>条件にマッチしたスケジュールのID</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> SelectIdList(BEReminderScheduleCondition beCondition)
        {
            var scheduleIds = new List<int>();
            Reminder_Global_ScheduleGateway gate = new Reminder_Global_ScheduleGateway();

            // Builds its own SELECT of the Id column alone, so WithUpdateLock has no effect here
            // and only column 0 is read below.
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT Id FROM " + gate.TableName + " ");

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);
            AppendWherePhrase(whereQuery, beCondition);

            // 並び替え：指定があれば指定の並び替えを行う
            if (!string.IsNullOrEmpty(beCondition.Sort))
            {
                if (!SortPhrasePattern.IsMatch(beCondition.Sort)) throw new ArgumentException("Sort");
                sql.Append(" ORDER BY " + beCondition.Sort);
            }

            using (IDataReader reader = gate.ExecuteReader(sql, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    scheduleIds.Add(reader.GetInt32(0));
                }
            }

            return scheduleIds;
        }


        /// <summary>
        /// 指定条件で取得できるレコードの件数を取得します
        /// </summary>
        /// <param name="beCondition">検索条件中間クラス</param>
        /// <returns>レコード件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(BEReminderScheduleCondition beCondition)
        {
            int count = 0;
            Reminder_Global_ScheduleGateway gate = new Reminder_Global_ScheduleGateway();

            // The count query uses the same WHERE conditions as Select but adds no ORDER BY, since
            // the Sort value is ignored here.
            StringBuilder sql = new StringBuilder(gate.SelectCountPhrase);
            var whereQuery = new WhereQueryBuilder(sql);
            AppendWherePhrase(whereQuery, beCondition);

            using (var reader = gate.ExecuteReader(sql, whereQuery.Parameters))
            {
                reader.Read();
                count = reader.GetInt32(0);
            }

            return count;
        }


        /// <summary>
        /// 指定されたリマインダースケジュールを追加します
        /// </summary>
        /// <param name="beInsert">追加対象のリマインダースケジュール</param>
        /// <returns>IDを設定したリマインダースケジュール</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEReminderSchedule Insert(BEReminderSchedule beInsert)
        {
            Reminder_Global_ScheduleGateway gate = new Reminder_Global_ScheduleGateway();

            // ID
            DAIdGenerator idGenerator = new DAIdGenerator(DAReminderSchedule.UnitId);
            // The id comes from DAIdGenerator, keyed by UnitId and the table name, and overwrites
            // any Id already on the entity.
            beInsert.Id = idGenerator.New(gate.TableName);
            // 登録日時
            beInsert.CreateTime = DateTime.Now;
            // 更新日時
            beInsert.UpdateTime = DateTime.Now;

            // 実際にデータベースに登録
            gate.Insert(beInsert.Id,
                        TableGateway.ToDBString(beInsert.Name),
                        TableGateway.ToDBString(beInsert.Message),
                        (short)beInsert.ScheduleType,
                        beInsert.StartDate,
                        TableGateway.ToDBDateTime(beInsert.DueDate),
                        beInsert.EndDate,
                        TableGateway.ToDBDateTime(beInsert.CreateTime),
                        TableGateway.ToDBDateTime(beInsert.UpdateTime));

            // Returns the same instance it was given, now holding the new id and both timestamps.
            return beInsert;
        }


        /// <summary>
        /// 指定された複数のリマインダースケジュールを追加します
        /// </summary>
        /// <param name="beInserts">追加対象のリマインダースケジュールリスト</param>
        /// <returns>追加したリマインダースケジュールリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEReminderSchedule> BatchInsert(List<BEReminderSchedule> beInserts)
        {
            // Null or empty input returns a new empty list instead of the argument, and no ids are
            // taken from the generator.
            if (beInserts == null || beInserts.Count == 0)
            {
                return new List<BEReminderSchedule>();
            }

            Reminder_Global_ScheduleGateway gate = new Reminder_Global_ScheduleGateway();
            var datas = CreateInsertScheduleCommandDataList();

            // スケジュールIDリスト
            DAIdGenerator idsGenerator = new DAIdGenerator(DAReminderSchedule.UnitId); 
            // Ids for all beInserts.Count rows are requested in one call, and the returned startId
            // is passed to the batch command.
            var startId = idsGenerator.New(gate.TableName, beInserts.Count);
            // An imported schedule keeps the times it carries; only a schedule without them gets now.
            foreach (var beInsert in beInserts)
            {
                // 登録日時
                if (beInsert.CreateTime.IsEmpty()) beInsert.CreateTime = DateTime.Now;
                // 更新日時
                if (beInsert.UpdateTime.IsEmpty()) beInsert.UpdateTime = DateTime.Now;
            }

            // Column mappings come from CreateInsertScheduleCommandDataList; the list is written
            // by BatchInsertCommand, and the same list object is returned.
            BatchInsertCommand<BEReminderSchedule> insertCommand
                = new BatchInsertCommand<BEReminderSchedule>(gate.TableName, 10, datas, null, startId);
            insertCommand.Execute(beInserts);

            return beInserts;
        }


        /// <summary>
        /// Describes each inserted column by name, DbType, size and a function that reads the value
        /// from the entity, and uses the same conversions as Insert (for example Name at size 90
        /// and Message at size 1000).
        /// </summary>
        private static List<BatchCommandData<BEReminderSchedule>> CreateInsertScheduleCommandDataList()
        {
            var datas = new List<BatchCommandData<BEReminderSchedule>>();
            datas.Add(new BatchCommandData<BEReminderSchedule>("Id", DbType.Int32, null, (schedule) => TableGateway.ToDBInt(schedule.Id)));
            datas.Add(new BatchCommandData<BEReminderSchedule>("Name", DbType.String, 90, (schedule) => TableGateway.ToDBString(schedule.Name)));
            datas.Add(new BatchCommandData<BEReminderSchedule>("Message", DbType.String, 1000, (schedule) => TableGateway.ToDBString(schedule.Message)));
            datas.Add(new BatchCommandData<BEReminderSchedule>("ScheduleType", DbType.Int16, null, (schedule) => (short)schedule.ScheduleType));
            // StartDate, DueDate and EndDate are bound as DbType.Date, while the two timestamps
            // use DbType.DateTime.
            datas.Add(new BatchCommandData<BEReminderSchedule>("StartDate", DbType.Date, null, (schedule) => schedule.StartDate));
            datas.Add(new BatchCommandData<BEReminderSchedule>("DueDate", DbType.Date, null, (schedule) => TableGateway.ToDBDateTime(schedule.DueDate)));
            datas.Add(new BatchCommandData<BEReminderSchedule>("EndDate", DbType.Date, null, (schedule) => schedule.EndDate));
            datas.Add(new BatchCommandData<BEReminderSchedule>("CreateTime", DbType.DateTime, null, (schedule) => TableGateway.ToDBDateTime(schedule.CreateTime)));
            datas.Add(new BatchCommandData<BEReminderSchedule>("UpdateTime", DbType.DateTime, null, (schedule) => TableGateway.ToDBDateTime(schedule.UpdateTime)));

            return datas;
        }


        /// <summary>
        /// 指定したIDのデータを削除します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>削除作業した件数を返します。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(int id)
        {
            // Returns the count that the gateway's Delete reports.
            return new Reminder_Global_ScheduleGateway().Delete(id);
        }

        /// <summary>
        /// リマインダスケジュールを一括で削除します。
        /// </summary>
        /// <param name="ids">削除対象のリマインダスケジュールID。</param>
        /// <returns>削除した行数。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchDelete(List<int> ids)
        {
            // A null list throws ArgumentException, while an empty list returns 0 without calling
            // the database.
            if (ids == null) throw new ArgumentException();
            if (ids.Count == 0) return 0;

            return new Reminder_Global_ScheduleGateway().BatchDelete(ids);
        }


        /// <summary>
        /// 指定されたリマインダースケジュールを更新します
        /// </summary>
        /// <param name="beUpdate">更新対象のリマインダースケジュール</param>
        /// <returns>更新したリマインダースケジュール</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEReminderSchedule Update(BEReminderSchedule beUpdate)
        {
            // Writes every column from the entity, including whatever CreateTime it holds, so the
            // caller has to pass the CreateTime of the stored row.
            Reminder_Global_ScheduleGateway gate = new Reminder_Global_ScheduleGateway();

            // 更新日時
            beUpdate.UpdateTime = DateTime.Now;

            // 実際にデータベースに登録
            gate.Update(beUpdate.Id,
                        TableGateway.ToDBString(beUpdate.Name),
                        TableGateway.ToDBString(beUpdate.Message),
                        (short)beUpdate.ScheduleType,
                        beUpdate.StartDate,
                        TableGateway.ToDBDateTime(beUpdate.DueDate),
                        beUpdate.EndDate,
                        TableGateway.ToDBDateTime(beUpdate.CreateTime),
                        TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            // Returns the same instance it was given, with UpdateTime set to the current time.
            return beUpdate;
        }
        #endregion

        #region 内部クラス定義
        #endregion
    }
}
