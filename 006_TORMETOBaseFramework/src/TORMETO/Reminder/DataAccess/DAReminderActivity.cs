/*
 * Reads and writes reminder activity rows through Reminder_Global_ActivityGateway. The three
 * select methods and DeleteByCondition each build their SQL in one StringBuilder, let
 * AppendWherePhrase add the filters from a BEReminderActivityCondition, and run it with the
 * parameters collected along the way. Read1Record turns each returned row into a
 * BEReminderActivity by column position. Insert and BatchInsert take new ids from DAIdGenerator
 * before writing, while BatchUpdate prepares one UPDATE keyed by Id and feeds it each entity in
 * turn. Apart from its constants the class holds no state between calls, since each method creates
 * its own gateway or Database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Reminder.DataAccess
{

    /// <summary>
    /// リマインダーアクティビティのアクセッサです。
    /// </summary>
    [LoggingContext]
    [ExceptionContext("リマインダーアクティビティ", "DARMA000900", ServerLayerType.DataAccess)]
    [SessionContext(SessionMode.FullAuto)]

    internal class DAReminderActivity : ContextBoundObject
    {
        #region 変数
        /// <summary>
        /// テーブルに関連する名称を表す文字定数群です。
        /// </summary>
        internal const string Subject = "リマインダーアクティビティ";
        internal const string Code = "DARMA";
        /// <summary>
        /// Name of the primary key constraint, kept as text alongside Subject and Code.
        /// </summary>
        internal const string PK_ReminderActivity = "PK_ReminderActivity";
        /// <summary>
        /// Unit key handed to DAIdGenerator by both Insert and BatchInsert, so ids for this table
        /// are always requested under the same unit.
        /// </summary>
        internal const string UnitId = "Reminder";

        #endregion

        #region コンストラクタおよび初期化処理
        /// <summary>
        /// 既定のコンストラクタです。
        /// </summary>
        public DAReminderActivity()
        {
        }

        /// <summary>
        /// Maps the current reader row by position, not by column name, so it relies on the query
        /// yielding Id, TaskId, TaskName, SystemUserId, Number, Status, ActivityType, Caption, Text
        /// and CreateTime in that order. The counter i advances once per field, so adding or moving
        /// a column on either side shifts every later read.
        /// </summary>
        protected BEReminderActivity Read1Record( IDataReader reader )
        {
            BEReminderActivity reminderActivity = new BEReminderActivity();
            int i = 0;
            reminderActivity.Id = reader.GetInt32( i++ );
            reminderActivity.TaskId = reader.GetInt32( i++ );
            // String and date columns go through the TableGateway helpers, while the integer
            // columns are read directly with the typed getters.
            reminderActivity.TaskName = TableGateway.FromDBString( reader, i++ );
            reminderActivity.SystemUserId = TableGateway.FromDBString( reader, i++ );
            reminderActivity.Number = reader.GetInt32( i++ );
            // Status and ActivityType are stored as 16-bit integers and cast to their enums here,
            // mirroring the short casts used when writing. In C# such a cast does not check the
            // value, so a stored number with no matching enum member still comes through.
            reminderActivity.Status = (ReminderActivityStatus)reader.GetInt16( i++ );
            reminderActivity.ActivityType = (ReminderActivityType)reader.GetInt16( i++ );
            reminderActivity.Caption = TableGateway.FromDBString( reader, i++ );
            reminderActivity.Text = TableGateway.FromDBString( reader, i++ );
            reminderActivity.CreateTime = TableGateway.FromDBDateTime( reader, i++ );
            return reminderActivity;
        }

        #endregion

        #region Selectメソッド
        /// <summary>
        /// Shared filter builder for Select, SelectIdList, SelectCount and DeleteByCondition, so a
        /// filter added or changed here also changes which rows a delete removes. Each condition
        /// field is passed with its operator, column name, single value and value collection. The
        /// string columns carry the same sizes used when writing: 90 for the short text columns and
        /// -1 for Text.
        /// </summary>
        internal static void AppendWherePhrase( WhereQueryBuilder whereQuery,
                                                BEReminderActivityCondition beCondition )
        {
            WhereQueryBuilderHelper.Append( whereQuery, beCondition.IdOperator, "Id",
                                            beCondition.Id, beCondition.IdCollection );
            WhereQueryBuilderHelper.Append( whereQuery, beCondition.TaskIdOperator, "TaskId",
                                            beCondition.TaskId, beCondition.TaskIdCollection );
            WhereQueryBuilderHelper.AppendString( whereQuery, beCondition.SystemUserIdOperator,
                                                  "SystemUserId",
                                                  beCondition.SystemUserId,
                                                  beCondition.SystemUserIdCollection,
                                                  90 );

            WhereQueryBuilderHelper.AppendString( whereQuery, beCondition.TaskNameOperator, "TaskName",
                                                  beCondition.TaskName,
                                                  beCondition.TaskNameCollection,
                                                  90 );

            WhereQueryBuilderHelper.Append( whereQuery, beCondition.NumberOperator, "Number",
                                            beCondition.Number, beCondition.NumberCollection );

            WhereQueryBuilderHelper.AppendString( whereQuery, beCondition.CaptionOperator,
                                                  "Caption",
                                                  beCondition.Caption,
                                                  beCondition.CaptionCollection,
                                                  90 );

            WhereQueryBuilderHelper.AppendString( whereQuery, beCondition.TextOperator,
                                                  "Text",
                                                  beCondition.Text,
                                                  beCondition.TextCollection,
                                                  -1 );

            WhereQueryBuilderHelper.Append( whereQuery, beCondition.ActivityTypeOperator,
                                            "ActivityType",
                                            beCondition.ActivityType,
                                            beCondition.ActivityTypeCollection );

            // CreateTime is filtered through a range object rather than an operator and value
            // pair, taking its bounds from CreateTimeRange.
            whereQuery.AppendRange( "CreateTime", beCondition.CreateTimeRange );

            // Limits the result to activities whose task lists the given user in
            // Reminder_Global_TaskMember. A null or empty user id skips the subquery entirely.
            // Otherwise the id is bound as a parameter rather than written into the SQL text.
            if ( !String.IsNullOrEmpty( beCondition.TaskMemberSystemUserId ) )
            {
                StringBuilder buffer = new StringBuilder();
                buffer.Append( "TaskId IN(" );
                buffer.Append( "SELECT TaskId FROM Reminder_Global_TaskMember " );
                buffer.Append( "WHERE (SystemUserId = @TaskMemberSystemUserId)" );
                buffer.Append( ")" );

                whereQuery.AppendSubQuery( buffer.ToString() );
                // The parameter name must match the @TaskMemberSystemUserId placeholder in the
                // subquery text above, and its size of 90 matches the SystemUserId filter.
                whereQuery.Parameters.Add( DatabaseFactory.CreateParameter(
                        "TaskMemberSystemUserId",
                        DbType.String,
                        90,
                        beCondition.TaskMemberSystemUserId ) );
            }
        }

        /// <summary>
        /// 条件項目に一致するデータを取得する。
        /// </summary>
        /// <param name="beCondition">抽出条件を格納したBE</param>
        /// <returns>抽出結果を</returns>
        [MethodException( ExceptionVerbType.Select )]
        [TransactionSupport( TransactionMode.Supported )]
        public virtual List<BEReminderActivity> Select(
                BEReminderActivityCondition beCondition )
        {
            List<BEReminderActivity> reminderActivities = new List<BEReminderActivity>();
            Reminder_Global_ActivityGateway gateway = new Reminder_Global_ActivityGateway();

            StringBuilder sqlBuffer = new StringBuilder();
            // A positive MaxCount limits the result in two places: the opening phrase comes from
            // MakeSelectTopPhrase, and a trailing clause from GetTopForPostgeSql is added after
            // any ORDER BY. For MaxCount 50 the text is the top phrase for 50, then the WHERE
            // part, the sort, and the trailing clause for 50. For MaxCount 0 or below it is just
            // SelectPhrase plus the filters and the sort.
            if ( 0 < beCondition.MaxCount )
            {
                sqlBuffer.Append( gateway.MakeSelectTopPhrase( beCondition.MaxCount ) );
            }
            else
            {
                sqlBuffer.Append( gateway.SelectPhrase );
            }

            // The builder writes the WHERE part into sqlBuffer itself. That is why ORDER BY and
            // the trailing limit are appended to sqlBuffer only after AppendWherePhrase returns;
            // appending them earlier would put them before the WHERE.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder( sqlBuffer );
            AppendWherePhrase( whereQuery, beCondition );

            if ( !String.IsNullOrEmpty( beCondition.Sort ) )
            {
                // Sort is appended to the SQL text exactly as given, so it must already be a valid
                // ORDER BY list for this table.
                sqlBuffer.Append( " ORDER BY " + beCondition.Sort );
            }
            if ( 0 < beCondition.MaxCount )
            {
                sqlBuffer.Append( " " + DatabaseFactory.GetTopForPostgeSql( beCondition.MaxCount ) );
            }

            // Each row is mapped and added in reading order. An empty result gives an empty list,
            // never null, and the using block disposes the reader even if mapping a row throws.
            using ( IDataReader reader = gateway.ExecuteReader( sqlBuffer, whereQuery.Parameters ) )
            {
                while ( reader.Read() )
                {
                    reminderActivities.Add( Read1Record( reader ) );
                }
            }

            return reminderActivities;
        }

        /// <summary>
        /// 条件項目に一致するデータを取得する。
        /// </summary>
        /// <param name="beCondition">抽出条件を格納したBE</param>
        /// <returns>抽出結果を</returns>
        [MethodException( ExceptionVerbType.Select )]
        [TransactionSupport( TransactionMode.Supported )]
        public virtual List<int> SelectIdList(
                BEReminderActivityCondition beCondition )
        {
            List<int> ids = new List<int>();
            Reminder_Global_ActivityGateway gateway = new Reminder_Global_ActivityGateway();

            StringBuilder sqlBuffer = new StringBuilder();
            // Only the Id column is selected, so column 0 is the id. MaxCount plays no part here,
            // so every matching id is returned, ordered by Sort when it is set.
            sqlBuffer.Append( "SELECT Id FROM " + gateway.TableName + " " );

            WhereQueryBuilder whereQuery = new WhereQueryBuilder( sqlBuffer );
            AppendWherePhrase( whereQuery, beCondition );

            if ( !String.IsNullOrEmpty( beCondition.Sort ) )
            {
                sqlBuffer.Append( " ORDER BY " + beCondition.Sort );
            }

            using ( IDataReader reader = gateway.ExecuteReader( sqlBuffer, whereQuery.Parameters ) )
            {
                while ( reader.Read() )
                {
                    ids.Add( reader.GetInt32( 0 ) );
                }
            }

            return ids;
        }

        /// <summary>
        /// 条件項目に一致するデータを取得する。
        /// </summary>
        /// <param name="beCondition">抽出条件を格納したBE</param>
        /// <returns>抽出結果を</returns>
        [MethodException( ExceptionVerbType.Select )]
        [TransactionSupport( TransactionMode.Supported )]
        public virtual int SelectCount( BEReminderActivityCondition beCondition )
        {
            int recordCount = 0;
            Reminder_Global_ActivityGateway gateway = new Reminder_Global_ActivityGateway();

            StringBuilder sqlBuffer = new StringBuilder();
            // The count is taken from the first column of the first row the reader returns after
            // one Read call. Neither Sort nor MaxCount is applied.
            sqlBuffer.Append( gateway.SelectCountPhrase );

            WhereQueryBuilder whereQuery = new WhereQueryBuilder( sqlBuffer );
            AppendWherePhrase( whereQuery, beCondition );

            using ( IDataReader reader = gateway.ExecuteReader( sqlBuffer, whereQuery.Parameters ) )
            {
                reader.Read();

                recordCount = reader.GetInt32( 0 );
            }

            return recordCount;
        }

        #endregion

        #region Insertメソッド
        /// <summary>
        /// 1件データ追加する
        /// </summary>
        /// <param name="beInsert"></param>
        /// <returns></returns>
        [MethodException( ExceptionVerbType.Insert )]
        [TransactionSupport( TransactionMode.Supported )]
        public virtual BEReminderActivity Insert( BEReminderActivity beInsert )
        {
            Reminder_Global_ActivityGateway gateway = new Reminder_Global_ActivityGateway();
            var idGenerator = new DAIdGenerator(UnitId);

            // A fresh generator keyed by UnitId issues the next id for this table name. The
            // caller's Id and CreateTime are overwritten before the row is written, and the same
            // object is returned with both set.
            beInsert.Id = idGenerator.New(gateway.TableName);
            beInsert.CreateTime = System.DateTime.Now;

            // Arguments are positional and follow the same column order Read1Record reads back.
            // Enums are passed as short, and strings and times go through the ToDB helpers.
            gateway.Insert(
                    beInsert.Id,
                    beInsert.TaskId,
                    TableGateway.ToDBString( beInsert.TaskName ),
                    TableGateway.ToDBString( beInsert.SystemUserId ),
                    beInsert.Number,
                    (short)beInsert.Status,
                    (short)beInsert.ActivityType,
                    TableGateway.ToDBString( beInsert.Caption ),
                    TableGateway.ToDBString( beInsert.Text ),
                    TableGateway.ToDBDateTime( beInsert.CreateTime ) );

            return beInsert;
        }

        /// <summary>
        /// 複数データ追加する
        /// </summary>
        /// <param name="beInserts"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEReminderActivity> BatchInsert(List<BEReminderActivity> beInserts)
        {
            // A null or empty list returns a new empty list rather than the argument, and no ids
            // are reserved in that case.
            if (beInserts == null || beInserts.Count == 0)
            {
                return new List<BEReminderActivity>();
            }

            var gateway = new Reminder_Global_ActivityGateway();
            var commandDatas = CreateInsertActivityCommandDataList();

            var idGenerator = new DAIdGenerator(UnitId);
            // One call reserves ids for the whole batch, passing Count as the number requested.
            // Its result goes to BatchInsertCommand as the last argument.
            var newId = idGenerator.New(gateway.TableName, beInserts.Count);
            // An imported activity keeps the time it carries; only an activity without one gets now.
            beInserts.ForEach(beInsert => { if (beInsert.CreateTime.IsEmpty()) beInsert.CreateTime = System.DateTime.Now; });

            // The command gets the table name, the column descriptions built below and the
            // reserved id value, and is run over beInserts. The same list is returned, not a copy.
            var insertCommand = new BatchInsertCommand<BEReminderActivity>(gateway.TableName, 10,
                                                                            commandDatas, null, newId);
            insertCommand.Execute(beInserts);

            return beInserts;
        }

        /// <summary>
        /// 登録するコマンドデータリストを生成する。
        /// </summary>
        /// <returns></returns>
        private static List<BatchCommandData<BEReminderActivity>> CreateInsertActivityCommandDataList()
        {
            // Each entry pairs a column name, its DbType, a size and a function that reads the
            // value from one entity. The size is null for numeric and date columns, 90 for short
            // strings and -1 for Text, matching AppendWherePhrase and BatchUpdate.
            var commandDatas = new List<BatchCommandData<BEReminderActivity>>();

            commandDatas.Add(new BatchCommandData<BEReminderActivity>(
                "Id", DbType.Int32, null,
                task => TableGateway.ToDBInt(task.Id)));
            commandDatas.Add(new BatchCommandData<BEReminderActivity>(
                "TaskId", DbType.Int32, null,
                task => TableGateway.ToDBInt(task.TaskId)));

            commandDatas.Add(new BatchCommandData<BEReminderActivity>(
                "TaskName", DbType.String, 90,
                task => TableGateway.ToDBString(task.TaskName)));
            commandDatas.Add(new BatchCommandData<BEReminderActivity>(
                "SystemUserId", DbType.String, 90,
                task => TableGateway.ToDBString(task.SystemUserId)));
            commandDatas.Add(new BatchCommandData<BEReminderActivity>(
                "Number", DbType.Int32, null,
                task => task.Number));
            // Enum values are cast to short to match the Int16 type declared here and the GetInt16
            // reads in Read1Record.
            commandDatas.Add(new BatchCommandData<BEReminderActivity>(
                "Status", DbType.Int16, null,
                task => (short)task.Status));
            commandDatas.Add(new BatchCommandData<BEReminderActivity>(
                "ActivityType", DbType.Int16, null,
                task => (short)task.ActivityType));
            commandDatas.Add(new BatchCommandData<BEReminderActivity>(
                "Caption", DbType.String, 90,
                task => TableGateway.ToDBString(task.Caption)));
            commandDatas.Add(new BatchCommandData<BEReminderActivity>(
                "Text", DbType.String, -1,
                task => TableGateway.ToDBString(task.Text)));
            // CreateTime is read from the entity at write time, after BatchInsert has filled in
            // any empty ones.
            commandDatas.Add(new BatchCommandData<BEReminderActivity>(
                "CreateTime", DbType.DateTime, null,
                task => TableGateway.ToDBDateTime(task.CreateTime)));

            return commandDatas;
        }

        #endregion

        #region Updateメソッド
        /// <summary>
        /// 複数レコードを更新する。
        /// </summary>
        /// <param name="beUpdates">更新する内容を格納したレコードのリスト</param>
        [MethodException( ExceptionVerbType.Update )]
        [TransactionSupport( TransactionMode.Supported )]
        public virtual List<BEReminderActivity> BatchUpdate(
                List<BEReminderActivity> beUpdates )
        {
            // A null list throws, unlike BatchInsert. An empty list is returned as is, without
            // opening a Database.
            if ( beUpdates == null )
            {
                throw new ArgumentNullException();
            }

            if ( beUpdates.Count == 0 )
            {
                return beUpdates;
            }

            Reminder_Global_ActivityGateway gateway = new Reminder_Global_ActivityGateway();
            // SET columns are registered in a fixed order, and neither Id nor CreateTime is among
            // them, so an update never changes the creation time stored at insert.
            UpdateCommandBuilder commandBuilder = new UpdateCommandBuilder( gateway.TableName );
            commandBuilder.Append( "TaskId", DbType.Int32 );
            commandBuilder.Append( "TaskName", DbType.String, 90 );
            commandBuilder.Append( "SystemUserId", DbType.String, 90 );
            commandBuilder.Append( "Number", DbType.Int32 );
            commandBuilder.Append( "Status", DbType.Int16 );
            commandBuilder.Append( "ActivityType", DbType.Int16 );
            commandBuilder.Append( "Caption", DbType.String, 90 );
            commandBuilder.Append( "Text", DbType.String, -1 );

            // The WHERE builder shares the update's buffer and parameter list. As a result the Id
            // parameter comes after the eight SET parameters, and its value must be the last one
            // supplied for each row.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder( commandBuilder.Buffer,
                                                                  commandBuilder.Parameters );
            whereQuery.Append( "Id", DbType.Int32 );

            Database _database = new Database();
            // The command text and its parameters are prepared once here and reused for every
            // entity in the loop below.
            _database.CreatePreparedCommand( commandBuilder.ToString(),
                                            commandBuilder.GetParameterArray() );

            // Values are added in exactly the order the columns were appended above, with Id last.
            // Adding or moving a column means changing both lists in step, or values land in the
            // wrong columns.
            beUpdates.ForEach( beUpdate => {
                List<object> values = new List<object>();
                values.Add( beUpdate.TaskId );
                values.Add( TableGateway.ToDBString( beUpdate.TaskName ) );
                values.Add( TableGateway.ToDBString( beUpdate.SystemUserId ) );
                values.Add( beUpdate.Number );
                values.Add( (short)beUpdate.Status );
                values.Add( (short)beUpdate.ActivityType );
                values.Add( TableGateway.ToDBString( beUpdate.Caption ) );
                values.Add( TableGateway.ToDBString( beUpdate.Text ) );
                values.Add( beUpdate.Id );

                _database.ExecutePreparedCommand( values.ToArray() );

                // IsChanged is cleared for each entity as soon as its values have been passed to
                // the prepared command.
                beUpdate.IsChanged = false;
            } );

            // The buffering call runs once, after every entity has gone through
            // ExecutePreparedCommand, and the prepared command is cleared only after that.
            _database.ExecuteBufferingPreparedCommand();
            _database.ClearPreparedCommand();

            return beUpdates;
        }

        #endregion

        #region Deleteメソッド
        /// <summary>
        /// レコードを削除する。
        /// </summary>
        /// <param name="beCondition">抽出条件を格納したBE</param>
        /// <returns>削除したデータの件数</returns>
        [MethodException( ExceptionVerbType.Delete )]
        [TransactionSupport( TransactionMode.Supported )]
        public virtual int DeleteByCondition(
                BEReminderActivityCondition beCondition )
        {
            Reminder_Global_ActivityGateway gateway = new Reminder_Global_ActivityGateway();

            StringBuilder sqlBuffer = new StringBuilder();
            // Uses the same filters as the select methods, so it removes the rows SelectIdList
            // would return for the same condition, since neither applies MaxCount. The result is
            // the count ExecuteCommand returns.
            sqlBuffer.Append( "DELETE FROM " + gateway.TableName );

            WhereQueryBuilder whereQuery = new WhereQueryBuilder( sqlBuffer );
            AppendWherePhrase( whereQuery, beCondition );

            return gateway.Database.ExecuteCommand( sqlBuffer.ToString(),
                                                    whereQuery.Parameters.ToArray() );
        }

        #endregion
    }
}
