/*
 * Reads and writes rows of the NotesStatementHfText table, which holds a caption, header text and
 * footer text for each notes statement header and paper division type. Select builds one SELECT
 * through the table gateway, adds an optional update lock, filters by header ids and maps each row
 * with CreateFromReader. The batch insert and update methods split their input into groups of 10
 * and run one batch command per group, with column bindings from CreateEntityDataList. BatchDelete
 * deletes by Id in groups of 2,000, and the condition-based delete is handed to
 * DANotesStatementHeader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BusinessComponent;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 注記・附属明細書のヘッダー・フッター文字列を管理するためのデータアクセスクラスです。
    /// </summary>
    [ExceptionContext(DANotesStatementHfText.Info, DANotesStatementHfText.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DANotesStatementHfText : ContextBoundObject
    {
        #region 定数

        /// <summary>
        /// Used with ErrCode by the ExceptionContext attribute on this class.
        /// </summary>
        internal const string Info = "注記・附属明細書のヘッダー・フッター文字列";
        internal const string ErrCode = "DANSH";

        #endregion

        #region 共通処理

        /// <summary>
        /// 「注記・附属明細書ヘッダーId」の条件文（WHERE句）を組み立てて、
        /// 指定した WhereQueryBuilderオブジェクトに追加します。
        /// </summary>
        /// <param name="whereQuery">「WHERE句」の追加先のWhereQueryBuilderオブジェクト</param>
        /// <param name="headerIdList">「注記・附属明細書ヘッダーId」のリスト</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, List<int> headerIdList)
        {
            // A null or empty list adds no condition, so Select filters by header id only when the
            // list has at least one item.
            if (headerIdList == null || headerIdList.Count == 0)
            {
                return;
            }
            // Passes both the first id and the whole list to the helper under the column name
            // NotesStatementHeaderId.
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "NotesStatementHeaderId", headerIdList[0], headerIdList);
        }

        /// <summary>
        /// データリーダーの現在行から「注記・附属明細書のヘッダー・フッター文字列」の情報を作成します。
        /// </summary>
        /// <param name="reader">データリーダー</param>
        /// <returns>情報</returns>
        protected static BENotesStatementHfText CreateFromReader(IDataReader reader)
        {
            BENotesStatementHfText hfText = new BENotesStatementHfText();
            // The index is incremented after each read, so the getters below must stay in the same
            // column order as gateway.SelectPhrase: Id, NotesStatementHeaderId, PaperDivType,
            // CaptionText, HeaderText, FooterText, UpdateTime.
            int index = 0;
            hfText.Id = reader.GetInt32(index++);
            hfText.NotesStatementHeaderId = reader.GetInt32(index++);
            hfText.PaperDivType = reader.GetInt32(index++);
            hfText.CaptionText = TableGateway.FromDBString(reader, index++);
            hfText.HeaderText = TableGateway.FromDBString(reader, index++);
            hfText.FooterText = TableGateway.FromDBString(reader, index++);
            hfText.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return hfText;
        }

        #endregion

        #region CRUD処理

        /// <summary>
        /// 「注記・附属明細書のヘッダー・フッター文字列」テーブルの情報を取得します。
        /// </summary>
        /// <param name="headerIdList">「注記・附属明細書ヘッダーId」のリスト</param>
        /// <param name="withUpdlock">trueの場合、更新ロックを指定して取得します。</param>
        /// <returns>情報</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BENotesStatementHfText> Select(List<int> headerIdList, bool withUpdlock)
        {
            List<BENotesStatementHfText> hfTextList = new List<BENotesStatementHfText>();
 
            NotesStatementHfTextGateway gateway = new NotesStatementHfTextGateway();

            StringBuilder sqlText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sqlText);

            // The select phrase is appended first so that the lock hint and the WHERE clause
            // follow it.
            sqlText.Append(gateway.SelectPhrase);

            if ( withUpdlock )
            {
                // The SQL Server hint is placed right after the select phrase, before any WHERE
                // clause, which is where a table hint belongs in that dialect.
                sqlText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            AppendWherePhrase(whereQuery, headerIdList);

            if ( withUpdlock )
            {
                // The PostgreSQL hint goes after the WHERE clause, at the end of the statement,
                // because FOR UPDATE must come last in that dialect.
                sqlText.AppendFormat( " {0}", DatabaseFactory.GetLockHintForPostgeSql( QueryLockHint.ForUpdate ) );
            }

            // The reader is disposed by the using block once all rows have been mapped into the
            // list.
            using (IDataReader reader = gateway.ExecuteReader(sqlText, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    hfTextList.Add(CreateFromReader(reader));
                }
            }
            return hfTextList;
        }

        /// <summary>
        /// 「注記・附属明細書のヘッダー・フッター文字列」テーブルの情報を登録します。
        /// </summary>
        /// <param name="insertHfTextList">情報</param>
        /// <returns>登録した情報</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BENotesStatementHfText> BatchInsert(List<BENotesStatementHfText> insertHfTextList)
        {
            // With no input, no id is reserved and no command runs.
            if (insertHfTextList == null || insertHfTextList.Count == 0)
            {
                return new List<BENotesStatementHfText>();
            }

            // エンティティ情報リストを作成
            List<BatchCommandData<BENotesStatementHfText>> entityDataList = CreateEntityDataList(true);
            // The queue lets the loop below take the input in order, 10 records at a time.
            Queue<BENotesStatementHfText> insertHfTextQueue = new Queue<BENotesStatementHfText>(insertHfTextList);

            // 一括登録
            while (0 < insertHfTextQueue.Count)
            {
                // 次の10レコード分を取得
                List<BENotesStatementHfText> subHfTextList = new List<BENotesStatementHfText>();
                // For example, 23 records are sent as groups of 10, 10 and 3, so the loop runs
                // three times.
                while (0 < insertHfTextQueue.Count && subHfTextList.Count < 10)
                {
                    subHfTextList.Add(insertHfTextQueue.Dequeue());
                }

                // 登録キーの開始値を取得
                DAIdGenerator idGenerator = new DAIdGenerator();
                // Reserves one block of ids for each group, sized to that group, and the batch
                // command receives the first id of the block.
                int startId = idGenerator.New("NotesStatementHfText", subHfTextList.Count);

                // 一括登録を実行
                BatchInsertCommand<BENotesStatementHfText> batchInsert = new BatchInsertCommand<BENotesStatementHfText>(
                    "NotesStatementHfText", subHfTextList.Count, entityDataList, null, startId);
                // Each group runs as its own command, and all of them run in the transaction
                // required by the method attribute.
                batchInsert.Execute(subHfTextList);
            }
            // Returns the same list instance the caller passed in, not a copy.
            return insertHfTextList;
        }

        /// <summary>
        /// 「注記・附属明細書のヘッダー・フッター文字列」テーブルの情報を更新します。
        /// </summary>
        /// <param name="updateHfTextList">情報</param>
        /// <param name="updateCount">更新カウント数</param>
        /// <returns>元情報</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BENotesStatementHfText> BatchUpdate(List<BENotesStatementHfText> updateHfTextList, out int updateCount)
        {
            // The out parameter is set before the early return so that it is always assigned,
            // including on empty input.
            updateCount = 0;
            if (updateHfTextList == null || updateHfTextList.Count == 0)
            {
                return new List<BENotesStatementHfText>();
            }

            // エンティティ情報リストを作成
            List<BatchCommandData<BENotesStatementHfText>> entityDataList = CreateEntityDataList(false);

            // 条件情報リストを作成
            List<BatchCommandData<BENotesStatementHfText>> conditionDataList = new List<BatchCommandData<BENotesStatementHfText>>()
            {
                new BatchCommandData<BENotesStatementHfText>("Id", DbType.Int32, null, hfText => hfText.Id),
            };
            // Rows are matched by Id through the condition list and updated in groups of 10, in
            // the same way as BatchInsert.
            Queue<BENotesStatementHfText> updateHfTextQueue = new Queue<BENotesStatementHfText>(updateHfTextList);

            // 一括更新
            while (0 < updateHfTextQueue.Count)
            {
                // 次の10レコード分を取得
                List<BENotesStatementHfText> subHfTextList = new List<BENotesStatementHfText>();
                while (0 < updateHfTextQueue.Count && subHfTextList.Count < 10)
                {
                    subHfTextList.Add(updateHfTextQueue.Dequeue());
                }

                // 一括更新を実行
                BatchUpdateCommand<BENotesStatementHfText> batchInsert = new BatchUpdateCommand<BENotesStatementHfText>(
                    "NotesStatementHfText", subHfTextList.Count, entityDataList, null, conditionDataList);
                // Adds up the row counts returned by each group's command, so updateCount is the
                // total for all groups.
                updateCount += batchInsert.Execute(subHfTextList);
            }
            // Returns the input list itself.
            return updateHfTextList;
        }

        /// <summary>
        /// 「注記・附属明細書のヘッダー・フッター文字列」テーブルの情報を削除します。
        /// </summary>
        /// <param name="deleteHfTextList">情報</param>
        /// <returns>「注記・附属明細書のヘッダー・フッター文字列」テーブルで削除された件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDelete(List<BENotesStatementHfText> deleteHfTextList)
        {
            if (deleteHfTextList == null || deleteHfTextList.Count == 0)
            {
                return 0;
            }

            int deleteCount = 0;
            // Only the Id of each entity is needed to delete its row.
            Queue<int> deleteCodeQueue = new Queue<int>(deleteHfTextList.ConvertAll(hfText => hfText.Id));
            while (0 < deleteCodeQueue.Count)
            {
                // 次の2,000レコード分を取得
                List<int> subCodeList = new List<int>();
                // For example, 4,500 ids produce three DELETE statements covering 2,000, 2,000 and
                // 500 ids.
                while (0 < deleteCodeQueue.Count && subCodeList.Count < 2000)
                {
                    subCodeList.Add(deleteCodeQueue.Dequeue());
                }

                // SQL文を取得
                StringBuilder sqlText = new StringBuilder();
                sqlText.Append("DELETE FROM ");
                sqlText.Append("NotesStatementHfText");

                // WHERE句を組み立てて、SQL文に追加
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sqlText);
                // Builds the WHERE clause on Id from this group's ids and collects its parameters
                // in whereQuery.Parameters.
                whereQuery.AppendCollection("Id", subCodeList, true);

                // SQL文を実行
                NotesStatementHfTextGateway gateway = new NotesStatementHfTextGateway();
                // Adds this statement's deleted row count to the total that the method returns.
                deleteCount += gateway.ExecuteCommand(sqlText, whereQuery.Parameters);
            }
            return deleteCount;
        }

        /// <summary>
        /// DBのバインドリストを取得します。
        /// </summary>
        /// <param name="isInsert">Insertの場合はtrue</param>
        /// <returns>バインドリスト</returns>
        private static List<BatchCommandData<BENotesStatementHfText>> CreateEntityDataList(bool isInsert)
        {
            List<BatchCommandData<BENotesStatementHfText>> entityDataList = new List<BatchCommandData<BENotesStatementHfText>>();

            // Only inserts bind the key and the header and paper type columns, because these
            // identify a row and are not rewritten later.
            if (isInsert)
            {
                entityDataList.Add(new BatchCommandData<BENotesStatementHfText>("Id", DbType.Int32, null, hfText => hfText.Id));
                entityDataList.Add(new BatchCommandData<BENotesStatementHfText>("NotesStatementHeaderId", DbType.Int32, null, hfText => hfText.NotesStatementHeaderId));
                entityDataList.Add(new BatchCommandData<BENotesStatementHfText>("PaperDivType", DbType.Int32, null, hfText => hfText.PaperDivType));
            }

            // The three text columns are bound as strings with size 4000 and are converted by
            // TableGateway.ToDBString, which matches the FromDBString reads in CreateFromReader.
            entityDataList.Add(new BatchCommandData<BENotesStatementHfText>("CaptionText", DbType.String, 4000, hfText => TableGateway.ToDBString(hfText.CaptionText)));
            entityDataList.Add(new BatchCommandData<BENotesStatementHfText>("HeaderText", DbType.String, 4000, hfText => TableGateway.ToDBString(hfText.HeaderText)));
            entityDataList.Add(new BatchCommandData<BENotesStatementHfText>("FooterText", DbType.String, 4000, hfText => TableGateway.ToDBString(hfText.FooterText)));
            // UpdateTime is bound last for both insert and update, converted by
            // TableGateway.ToDBDateTime.
            entityDataList.Add(new BatchCommandData<BENotesStatementHfText>("UpdateTime", DbType.DateTime, null, hfText => TableGateway.ToDBDateTime(hfText.UpdateTime)));

            return entityDataList;
        }

        /// <summary>
        /// 「注記・附属明細書のヘッダー・フッター文字列」テーブルの情報を
        /// 文字列一括削除条件情報を元に削除する。
        /// </summary>
        /// <param name="beCondition">文字列一括削除条件情報</param>
        /// <returns>「注記・附属明細書のヘッダー・フッター文字列」テーブルで削除された件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int DeleteByBatchEraseCondition(BENotesStatementBatchEraseCondition beCondition)
        {
            NotesStatementHfTextGateway gateway = new NotesStatementHfTextGateway();

            // The deletion itself is done by the shared DANotesStatementHeader routine, which
            // receives this table's gateway along with the condition.
            return DANotesStatementHeader.DeleteByBatchEraseConditionCore(beCondition, gateway);
        }


        #endregion
    }
}
