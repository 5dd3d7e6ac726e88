/*
 * Reads, inserts, updates and deletes rows of the NotesStatementCaption table, mapping them to and
 * from BENotesStatementCaption entities. Select starts from the gateway's select phrase, adds
 * optional lock hints and a header-ID filter, and maps each row through CreateFromReader, whose
 * column order must match that phrase. BatchInsert and BatchUpdate split their input into chunks
 * of at most 10 entities. Each chunk goes to a framework batch command that uses the column list
 * from CreateEntityDataList. BatchDelete sends IDs in chunks of up to 2000 per DELETE statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System.Data;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 注記・附属明細書の見出し設定テーブルデータアクセスクラス
    /// </summary>
    [ExceptionContext("注記・附属明細書の見出し設定", "DANSC", ServerLayerType.DataAccess)]
    [LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DANotesStatementCaption : ContextBoundObject
    {
        #region 定数

        /// <summary>
        /// Both constants are visible to other classes in the assembly and repeat the strings given
        /// to the ExceptionContext attribute.
        /// </summary>
        internal const string Info = "注記・附属明細書の見出し設定";
        internal const string ErrCode = "DANSC";

        #endregion


        #region 参照

        /// <summary>
        /// 取得修飾句の作成
        /// </summary>
        protected static void AppendWherePhrase(
            WhereQueryBuilder whereQuery, List<int> headerIdList)
        {
            // A null or empty list adds no condition at all, so Select then returns every row of
            // the table instead of none.
            if (headerIdList == null || headerIdList.Count == 0) return;

            // IDリスト
            WhereQueryBuilderHelper.Append(whereQuery,
                WhereQueryOperator.LogicalAnd,
                "NotesStatementHeaderId", headerIdList[0], headerIdList);
        }

        /// <summary>
        /// SELECT文
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BENotesStatementCaption> Select(
            List<int> headerIdList, bool withUpdlock)
        {
            var captionList = new List<BENotesStatementCaption>();
            var gateway = new NotesStatementCaptionGateway();

            var selectQuery = new StringBuilder();
            // The where builder wraps the same StringBuilder, so its conditions land after
            // whatever text selectQuery holds at that moment; this is why the appends around this
            // call must stay in this order.
            var whereQuery = new WhereQueryBuilder(selectQuery);

            selectQuery.Append(gateway.SelectPhrase);

            // The SQL Server hint is appended right after the select phrase and before WHERE,
            // because that dialect takes table hints after the table name.
            if (withUpdlock)
            {
                selectQuery.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            AppendWherePhrase(whereQuery, headerIdList);

            // The PostgreSQL hint comes after the WHERE clause, because FOR UPDATE ends the
            // statement in that dialect; each dialect's hint gets its own position in the text.
            if (withUpdlock)
            {
                selectQuery.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Values collected by the where builder are passed as parameters here, not inlined in
            // the SQL text, and the using block disposes the reader even if mapping a row throws.
            using (IDataReader reader = gateway.ExecuteReader(selectQuery, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    captionList.Add(CreateFromReader(reader));
                }
            }
            return captionList;
        }
        #endregion

        #region メンテ

        #region INSERT

        /// <summary>
        /// 一括INSERT
        /// </summary>
        /// <param name="insertCaptionList">INSERT対象のBeと件数</param>
        /// <returns>INSERT対象のBeリスト</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BENotesStatementCaption> BatchInsert(
            List<BENotesStatementCaption> insertCaptionList)
        {
            // Null or empty input returns a new empty list, not the argument, so callers get a
            // non-null result and no database call is made.
            if (insertCaptionList == null || insertCaptionList.Count == 0)
            {
                return new List<BENotesStatementCaption>();
            }
            // The insert column list includes Id, NotesStatementHeaderId and CaptionNumber, which
            // the update list leaves out.
            List<BatchCommandData<BENotesStatementCaption>> dataList = CreateEntityDataList(true);

            // The queue lets the chunk loop take entities in input order without index arithmetic.
            var insertCaptionQueue = new Queue<BENotesStatementCaption>(insertCaptionList);

            while (0 < insertCaptionQueue.Count)
            {
                // 分割バルク挿入用のパラメータの設定
                var _captionList = new List<BENotesStatementCaption>();
                // Fills a chunk of at most 10 entities; for example 23 entities run as chunks of
                // 10, 10 and 3, each executed as its own batch command.
                while (0 < insertCaptionQueue.Count)
                {
                    if (10 <= _captionList.Count)
                    {
                        break;
                    }

                    _captionList.Add(insertCaptionQueue.Dequeue());
                }

                // An ID value is requested from DAIdGenerator for the NotesStatementCaption table
                // before each chunk and passed to the batch insert command together with the chunk
                // size.
                int maxId = new DAIdGenerator().New(
                    "NotesStatementCaption", insertCaptionList.Count);

                var batch = new BatchInsertCommand<BENotesStatementCaption>(
                    "NotesStatementCaption",
                    _captionList.Count, dataList, null, maxId);

                batch.Execute(_captionList);
            }

            // Returns the same list object that was passed in.
            return insertCaptionList;
        }
        #endregion

        #region UPDATE

        /// <summary>
        /// 一括UPDATE
        /// </summary>
        /// <param name="updateCaptionList">UPDATE対象のBeと件数</param>
        /// <param name="updateCount">処理結果の件数</param>
        /// <returns>UPDATE対象のBeリスト</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BENotesStatementCaption> BatchUpdate(
            List<BENotesStatementCaption> updateCaptionList, out int updateCount)
        {
            // The out parameter is set before the empty check, so it reads 0 when nothing is
            // updated.
            updateCount = 0;

            if (updateCaptionList == null || updateCaptionList.Count == 0)
            {
                return new List<BENotesStatementCaption>();
            }

            // The update column list covers only Text, DisplayMode and UpdateTime, so Id, header
            // ID and caption number never change through this method.
            List<BatchCommandData<BENotesStatementCaption>> dataList = CreateEntityDataList(false);
            // Id is the only key and is used to match rows, not as a column to set.
            var keyList = new List<BatchCommandData<BENotesStatementCaption>>
            {
                // IDはUPDATE条件
                new BatchCommandData<BENotesStatementCaption>("Id", DbType.Int32, null, c => c.Id )
            };

            var updateCaptionQueue = new Queue<BENotesStatementCaption>(updateCaptionList);

            while (0 < updateCaptionQueue.Count)
            {
                // 分割バルク更新用のパラメータの設定
                var workUpdtCaptionList = new List<BENotesStatementCaption>();
                // Same 10-entity chunking as in BatchInsert; 15 entities become update commands
                // for 10 and 5.
                while (0 < updateCaptionQueue.Count)
                {
                    if (10 <= workUpdtCaptionList.Count)
                    {
                        break;
                    }

                    workUpdtCaptionList.Add(updateCaptionQueue.Dequeue());
                }

                var batch = new BatchUpdateCommand<BENotesStatementCaption>(
                    "NotesStatementCaption",
                    workUpdtCaptionList.Count, dataList, null, keyList);

                // The counts returned for each chunk are summed, so updateCount covers all chunks
                // of the call.
                updateCount += batch.Execute(workUpdtCaptionList);
            }

            return updateCaptionList;
        }
        #endregion

        #region DELETE

        /// <summary>
        /// 一括削除
        /// </summary>
        /// <param name="deleteCaptionList">削除対象のBeと件数</param>
        /// <returns>処理結果の件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDelete(List<BENotesStatementCaption> deleteCaptionList)
        {
            // Null or empty input returns 0 without touching the database.
            if (deleteCaptionList == null || deleteCaptionList.Count == 0)
            {
                return 0;
            }

            int result = 0;

            // Only each entity's Id is used; no other field affects which rows are deleted.
            var deleteCaptionQueue = new Queue<int>(
                deleteCaptionList.ConvertAll(caption => caption.Id));

            while (0 < deleteCaptionQueue.Count)
            {
                var _idList = new List<int>();
                // Takes up to 2000 IDs per statement, which keeps the number of ID parameters in
                // one statement bounded; 4500 entities become DELETE statements for 2000, 2000 and
                // 500 IDs.
                while (0 < deleteCaptionQueue.Count)
                {
                    if (2000 <= _idList.Count)
                    {
                        break;
                    }

                    _idList.Add(deleteCaptionQueue.Dequeue());
                }

                var sql = new StringBuilder();
                sql.Append("DELETE FROM ");
                sql.Append("NotesStatementCaption");

                // The ID chunk becomes a collection condition on Id in the WHERE clause and is
                // passed as parameters.
                var where = new WhereQueryBuilder(sql);
                where.AppendCollection("Id", _idList, true);

                // A new gateway runs each chunk's statement, and the affected-row counts add up to
                // the return value.
                result += new NotesStatementCaptionGateway().ExecuteCommand(sql, where.Parameters);
            }

            return result;
        }
        #endregion

        #region CommandExecuter用のデータ

        /// <summary>
        /// バッチコマンド実行用のデータリストを作成する
        /// </summary>
        /// <param name="isInsert">INSERTの場合true / UPDATEの場合false</param>
        private static List<BatchCommandData<BENotesStatementCaption>> CreateEntityDataList(bool isInsert)
        {
            // Each entry names a column, its DbType, an optional size and a lambda that reads the
            // value from the entity for binding.
            var dataList = new List<BatchCommandData<BENotesStatementCaption>>();
            if (isInsert)
            {
                dataList.Add(new BatchCommandData<BENotesStatementCaption>(
                    "Id", DbType.Int32, null, c => c.Id ));
                dataList.Add(new BatchCommandData<BENotesStatementCaption>(
                    "NotesStatementHeaderId", DbType.Int32, null, c => c.NotesStatementHeaderId ));
                dataList.Add(new BatchCommandData<BENotesStatementCaption>(
                    "CaptionNumber", DbType.Int32, null, c => c.CaptionNumber ));
            }
            // Text is a string column with size 100 and goes through TableGateway.ToDBString
            // before binding.
            dataList.Add(new BatchCommandData<BENotesStatementCaption>(
                "Text", DbType.String, 100, c => TORMETO.BaseFramework.DB.TableGateway.ToDBString(c.Text) ));
            // DisplayMode is stored as a 16-bit integer, with true written as 1 and false as 0,
            // which matches the read in CreateFromReader.
            dataList.Add(new BatchCommandData<BENotesStatementCaption>(
                "DisplayMode", DbType.Int16, null, c => c.DisplayMode ? 1 : 0 ));
            dataList.Add(new BatchCommandData<BENotesStatementCaption>(
                "UpdateTime", DbType.DateTime, null, c => TORMETO.BaseFramework.DB.TableGateway.ToDBDateTime(c.UpdateTime) ));

            return dataList;
        }
        #endregion

        #region 一括削除

        /// <summary>
        /// 帳表単位の個別見出し（明細書用）を削除する
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int DeleteByBatchEraseCondition(BENotesStatementBatchEraseCondition beCondition)
        {
            // The delete by batch-erase condition is shared with DANotesStatementHeader; this
            // class only supplies its own table gateway.
            var notesStatementCaptionGateway = new NotesStatementCaptionGateway();
            return DANotesStatementHeader.DeleteByBatchEraseConditionCore(beCondition, notesStatementCaptionGateway);
        }
        #endregion

        #endregion

        #region 共通

        /// <summary>
        /// データリーダーオブジェクトからBusinessEntityを作成します。
        /// </summary>
        protected static BENotesStatementCaption CreateFromReader(IDataReader reader)
        {
            var caption = new BENotesStatementCaption();

            // Columns are read by position, so the order Id, NotesStatementHeaderId,
            // CaptionNumber, Text, DisplayMode, UpdateTime must match the gateway's select phrase.
            int p = 0;
            caption.Id = reader.GetInt32(p++);
            caption.NotesStatementHeaderId = reader.GetInt32(p++);
            caption.CaptionNumber = reader.GetInt32(p++);
            caption.Text = TableGateway.FromDBString(reader, p++);
            // Any nonzero value maps to true, so 1 and 2 both read as true, and only 0 reads as
            // false.
            caption.DisplayMode = reader.GetInt16(p++) == 0 ? false : true;
            caption.UpdateTime = TableGateway.FromDBDateTime(reader, p++);

            return caption;
        }
        #endregion
    }
}
