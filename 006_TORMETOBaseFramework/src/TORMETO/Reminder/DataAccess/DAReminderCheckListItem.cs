/*
 * Reads, inserts and deletes the checklist items of reminder tasks through
 * Reminder_Global_CheckListItemGateway, and every query is filtered only by TaskId. Select and
 * DeleteByCondition build their SQL in one buffer and let AppendWherePhrase add the TaskId filter,
 * while Read1Record maps each row by position. BatchInsert writes a list through
 * BatchInsertCommand, using the column descriptions from CreateInsertCheckListItemCommandDataList.
 * Unlike activities, items get no generated id: they carry TaskId and Number exactly as the caller
 * set them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Reminder.DataAccess
{
    /// <summary>
    /// リマインダーチェックリストのアクセッサです。
    /// </summary>
    [LoggingContext]
    [ExceptionContext("チェックリスト", "DARMC000900", ServerLayerType.DataAccess)]
    [SessionContext(SessionMode.FullAuto)]

    internal class DAReminderCheckListItem : ContextBoundObject
    {
        #region 変数
        /// <summary>
        /// テーブルに関連する名称を表す文字定数群です。
        /// </summary>
        internal const string Subject = "チェックリスト";
        internal const string Code = "DARMC";
        /// <summary>
        /// Names of the unique key on task and order and of the foreign key to the task, kept as
        /// text alongside Subject and Code.
        /// </summary>
        internal const string UK_ReminderCheckListItem_TaskId_Order = "UK_ReminderCheckListItem_TaskId_Order";
        internal const string FK_ReminderCheckListItem_TaskId = "FK_ReminderCheckListItem_TaskId";

        #endregion
        
        #region コンストラクタおよび初期化処理
        /// <summary>
        /// 既定のコンストラクタです。
        /// </summary>
        public DAReminderCheckListItem()
        {
        }

        /// <summary>
        /// Reads TaskId, Number, Text and Status by position, so the select phrase must yield them
        /// in that order. Status is stored as a 16-bit integer and cast to its enum, mirroring the
        /// short cast used on insert.
        /// </summary>
        protected BEReminderCheckListItem Read1Record(IDataReader reader)
        {
            BEReminderCheckListItem dataItem = new BEReminderCheckListItem();
            int i = 0;
            dataItem.TaskId = reader.GetInt32(i++);
            dataItem.Number = reader.GetInt32(i++);
            dataItem.Text = TableGateway.FromDBString(reader, i++);
            dataItem.Status = (ReminderCheckListItemStatus)reader.GetInt16(i++);
            return dataItem;
        }
        #endregion
        
        #region Selectメソッド
        /// <summary>
        /// Only TaskId can be filtered, by one value or a collection together with its operator.
        /// Because DeleteByCondition uses this too, a delete removes all items of the matched tasks
        /// rather than single items.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery,
                                                BEReminderCheckListItemCondition beCondition)
        {
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.TaskIdOperator, "TaskId",
                                            beCondition.TaskId, beCondition.TaskIdCollection);
        }

        /// <summary>
        /// 条件項目に一致するデータを抽出する。
        /// </summary>
        /// <param name="beCondition">抽出条件を格納したBE</param>
        /// <returns>抽出結果</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEReminderCheckListItem> Select(BEReminderCheckListItemCondition beCondition)
        {
            List<BEReminderCheckListItem> reminderDataItems = new List<BEReminderCheckListItem>();
            Reminder_Global_CheckListItemGateway gateway = new Reminder_Global_CheckListItemGateway();

            StringBuilder sqlBuffer = new StringBuilder();
            // There is no row limit here: all matching items are read, ordered by Sort when it is
            // set, and Sort is appended as given.
            sqlBuffer.Append(gateway.SelectPhrase);

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sqlBuffer);
            AppendWherePhrase(whereQuery, beCondition);

            if (!String.IsNullOrEmpty(beCondition.Sort))
            {
                sqlBuffer.Append(" ORDER BY " + beCondition.Sort);
            }

            using (IDataReader reader = gateway.ExecuteReader(sqlBuffer, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    reminderDataItems.Add(Read1Record(reader));
                }
            }

            return reminderDataItems;
        }
        #endregion

        #region Insertメソッド
        /// <summary>
        /// 複数レコードを挿入する。
        /// </summary>
        /// <param name="beInserts">挿入するデータリスト</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEReminderCheckListItem> BatchInsert(List<BEReminderCheckListItem> beInserts)
        {
            // A null or empty list gives back a new empty list without touching the database.
            if (beInserts == null || beInserts.Count == 0)
            {
                return new List<BEReminderCheckListItem>();
            }

            var gateway = new Reminder_Global_CheckListItemGateway();
            var commandDatas = CreateInsertCheckListItemCommandDataList();

            // The last argument is 0, where the activity accessor passes ids reserved from
            // DAIdGenerator; no Id column is among the item columns below.
            var insertCommand = new BatchInsertCommand<BEReminderCheckListItem>(gateway.TableName, 10,
                                                                            commandDatas, null, 0);
            insertCommand.Execute(beInserts);

            return beInserts;
        }

        /// <summary>
        /// 登録するコマンドデータリストを生成する。
        /// </summary>
        /// <returns></returns>
        private static List<BatchCommandData<BEReminderCheckListItem>> CreateInsertCheckListItemCommandDataList()
        {
            // Four columns are written: TaskId and Number as plain ints, Text through ToDBString
            // with size 90, and Status cast to short to match the GetInt16 read in Read1Record.
            var commandDatas = new List<BatchCommandData<BEReminderCheckListItem>>();

            commandDatas.Add(new BatchCommandData<BEReminderCheckListItem>(
                "TaskId", DbType.Int32, null,
                item => item.TaskId));
            commandDatas.Add(new BatchCommandData<BEReminderCheckListItem>(
                "Number", DbType.Int32, null,
                item => item.Number));

            commandDatas.Add(new BatchCommandData<BEReminderCheckListItem>(
                "Text", DbType.String, 90,
                item => TableGateway.ToDBString(item.Text)));
            commandDatas.Add(new BatchCommandData<BEReminderCheckListItem>(
                "Status", DbType.Int16, null,
                item => (short)item.Status));

            return commandDatas;
        }

        #endregion

        #region Deleteメソッド
        /// <summary>
        /// レコードを削除する。
        /// </summary>
        /// <param name="beCondition">抽出条件を格納したBE</param>
        /// <returns>削除したデータの件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteByCondition(
                BEReminderCheckListItemCondition beCondition)
        {
            Reminder_Global_CheckListItemGateway gateway = new Reminder_Global_CheckListItemGateway();

            StringBuilder sqlBuffer = new StringBuilder();
            // Deletes every item of the tasks matched by the TaskId filter and returns the count
            // ExecuteCommand reports.
            sqlBuffer.Append("DELETE FROM " + gateway.TableName);

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sqlBuffer);
            AppendWherePhrase(whereQuery, beCondition);

            return gateway.Database.ExecuteCommand(sqlBuffer.ToString(),
                                                    whereQuery.Parameters.ToArray());
        }
        #endregion
    }
}
