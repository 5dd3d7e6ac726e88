/*
 * Reads, inserts, updates and deletes notes and statement data rows, and counts or clears their
 * references to master IDs. Select builds SQL text in one StringBuilder that a WhereQueryBuilder
 * also writes into, so the order of appends sets where each clause lands, and CreateFromReader
 * then maps each row by column position. BatchInsert and BatchUpdate share the column mapping from
 * CreateEntityDataList and send rows in groups of ten, while BatchDelete sends IDs in groups of
 * 2000. Batch-erase deletion is handed to DANotesStatementHeader, with this class's gateway passed
 * along.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 注記・附属明細書データアクセスクラス
    /// </summary>
    [SessionContext(SessionMode.FullAuto),
    LoggingContext,
    ExceptionContext(DANotesStatementData.Info, DANotesStatementData.ErrCode, ServerLayerType.BusinessComponent)]
    class DANotesStatementData : ContextBoundObject
    {
        /// <summary>情報</summary>
        internal const string Info = "注記・附属明細書データ";
        /// <summary>エラーコード</summary>
        internal const string ErrCode = "DANSD";

        /// <summary>
        /// ウェアフレーズを追加する
        /// </summary>
        /// <param name="whereQuery">ウェアフレーズ生成ツール</param>
        /// <param name="headerIdList">注記・附属明細書ヘッダID配列</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, List<int> headerIdList)
        {
            // A null or empty list adds no condition, so Select then applies no header ID filter
            // at all.
            if (headerIdList == null || headerIdList.Count == 0) return;

            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.OP_IN, BENotesStatementData.CN_NOTES_STATEMENT_HEADER_ID, headerIdList[0], headerIdList);
        }

        /// <summary>
        /// 注記・附属明細書データのSELECT文を作成し、DataReaderを返します。
        /// </summary>
        /// <param name="headerIdList">注記・附属明細書ヘッダID配列</param>
        /// <param name="beCondition">注記・附属明細書のCondition</param>
        /// <param name="withUpdlock">トランザクション開始時の排他ロック有無</param>
        /// <returns>注記・附属明細書データのSELECT文を作成し、DataReaderを返します。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BENotesStatementData> Select(List<int> headerIdList, BENotesStatementCondition beCondition, bool withUpdlock)
        {
            // Stays empty and is returned as such when the query yields no rows.
            var entityDataList = new List<BENotesStatementData>();

            // The gateway supplies the base select phrase and later runs the finished command.
            NotesStatementDataGateway gateway = new NotesStatementDataGateway();

            StringBuilder command = new StringBuilder();
            // whereQuery writes into the same command builder, so its WHERE text follows whatever
            // was appended before AppendWherePhrase runs.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(command);
            command.Append(gateway.SelectPhrase);

            // ロックオプション
            if (withUpdlock)
            {
                // When withUpdlock is true, both lock hint calls run at two different places: the
                // SQL Server hint goes right after the select phrase, before the WHERE clause, and
                // the PostgreSQL hint goes after ORDER BY.
                command.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // ウェアフレーズを追加する
            AppendWherePhrase(whereQuery, headerIdList);

            // ソート順
            var orderByClause = new List<string>();
            // A null condition or the PaperDivType order both give the four sort columns. Any
            // other OrderBy value leaves the list empty, so no ORDER BY is emitted.
            if (beCondition is null || beCondition.OrderBy == BENotesStatementCondition.OrderByType.PaperDivType)
            {
                // 用紙区分、行種別、行番、列番はBEに無いため、ここで追加
                orderByClause.AddRange(new string[] { BENotesStatementData.CN_PAPER_DIV_TYPE, BENotesStatementData.CN_LINE_TYPE, BENotesStatementData.CN_LINE_NUMBER, BENotesStatementData.CN_COLUMN_NUMBER });
            }

            // Runs only when sort columns were chosen above, so a null condition still reaches
            // this block.
            if (orderByClause.Count > 0)
            {
                // 昇順か降順か
                bool asc = true;
                // Ascending is the default. Only a non-null condition whose OrderByDirection is
                // false switches to descending, and that direction applies to all four columns
                // alike.
                if (!(beCondition is null) && (!(beCondition.OrderByDirection)))
                {
                    asc = false;
                }

                StringBuilder orderByQuery = new StringBuilder();
                orderByQuery.Append(" ORDER BY ");
                // Each column name is passed through GetOrderbyColumn with the same direction flag
                // and joined with commas.
                orderByQuery.Append(string.Join(", ", orderByClause.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));

                command.Append(orderByQuery.ToString());
            }

            // ロックオプション
            if (withUpdlock)
            {
                // Appended last so that it follows both the WHERE clause and the ORDER BY clause.
                command.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // 取得したデータをエンティティクラスに格納する
            using (IDataReader reader = gateway.ExecuteReader(command, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // Mapping is positional, so it depends on the column order produced by the
                    // gateway's select phrase.
                    entityDataList.Add(CreateFromReader(reader));
                }
            }

            return entityDataList;
        }

        /// <summary>
        /// 注記・附属明細書データを登録します。
        /// </summary>
        /// <param name="insertDataList">BENotesStatementData</param>
        /// <returns>BENotesStatementData</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BENotesStatementData> BatchInsert(List<BENotesStatementData> insertDataList)
        {
            // Null or empty input returns a new empty list rather than the argument, and nothing
            // is written.
            if (insertDataList == null || insertDataList.Count == 0)
            {
                return new List<BENotesStatementData>();
            }

            // バッチ登録用BE作成
            var entitiesData = CreateEntityDataList(true);

            // 10件ずつ登録処理を行う
            var queue = new Queue<BENotesStatementData>(insertDataList);
            // Rows are sent in groups of at most ten. For example, 23 rows become batches of 10,
            // 10 and 3, and each batch gets its own ID block and command.
            while (0 < queue.Count)
            {
                var dataList = new List<BENotesStatementData>();
                while (0 < queue.Count && dataList.Count < 10)
                {
                    dataList.Add(queue.Dequeue());
                }

                // 登録するレコード数分のIDを一括生成
                var baseId = (new TORMETO.BaseFramework.DataAccess.DAIdGenerator()).New(BENotesStatementData.ThisTypeName, dataList.Count);

                var command = new BatchInsertCommand<BENotesStatementData>(BENotesStatementData.ThisTypeName, dataList.Count, entitiesData, null, baseId);
                command.Execute(dataList);
            }
            // Returns the same list instance that was passed in.
            return insertDataList;
        }

        /// <summary>
        /// 注記・附属明細書の更新を行います。
        /// </summary>
        /// <param name="updateDataList">BENotesStatementData</param>
        /// <param name="updateCount">更新件数</param>
        /// <returns>BENotesStatementData</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BENotesStatementData> BatchUpdate(List<BENotesStatementData> updateDataList, out int updateCount)
        {
            // Set before the early return because an out parameter must be assigned on every path.
            updateCount = 0;

            if (updateDataList == null || updateDataList.Count == 0)
            {
                return new List<BENotesStatementData>();
            }

            // バッチ更新用BE作成
            var entitiesData = CreateEntityDataList(false);

            // WHERE条件用のプロパティ
            var whereDatas = new List<BatchCommandData<BENotesStatementData>>
            {
                new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_ID, DbType.Int32, null, data => data.Id)
            };

            // 10件ずつ更新処理を行う
            var queue = new Queue<BENotesStatementData>(updateDataList);
            while (0 < queue.Count)
            {
                var dataList = new List<BENotesStatementData>();
                while (0 < queue.Count && dataList.Count < 10)
                {
                    dataList.Add(queue.Dequeue());
                }

                // 更新開始
                var command = new BatchUpdateCommand<BENotesStatementData>(BENotesStatementData.ThisTypeName, dataList.Count, entitiesData, null, whereDatas);
                // Affected counts from each batch are summed. For example, 25 rows run as 10, 10
                // and 5, and the three results are added together.
                updateCount += command.Execute(dataList);
            }

            // Returns the input list unchanged, even when fewer rows were updated than were passed
            // in.
            return updateDataList;
        }

        /// <summary>
        /// 注記・附属明細書の削除を行います。
        /// </summary>
        /// <param name="deleteDataList">BENotesStatementData</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDelete(List<BENotesStatementData> deleteDataList)
        {
            // Null or empty input deletes nothing and reports zero.
            if (deleteDataList == null || deleteDataList.Count == 0)
            {
                return 0;
            }

            // Only the IDs are used. Duplicates are kept as given.
            var idList = new Queue<int>(deleteDataList.ConvertAll(data => data.Id));

            // 2000件ずつ削除する
            int count = 0;

            while (0 < idList.Count)
            {
                var deleteCount = 0;

                var ids = new List<int>();
                // IDs are taken 2000 at a time. For example, 4500 IDs produce three DELETE
                // statements for 2000, 2000 and 500 IDs.
                while (0 < idList.Count && ids.Count < 2000)
                {
                    ids.Add(idList.Dequeue());
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("DELETE FROM ");
                sb.Append(BENotesStatementData.ThisTypeName);

                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sb);
                // The ID condition is written into sb after the "DELETE FROM" text, because
                // whereQuery shares that builder.
                whereQuery.AppendCollection(BENotesStatementData.CN_ID, ids, true);

                // A new gateway runs each chunk, and its affected row count is added to the
                // running total.
                deleteCount = new NotesStatementDataGateway().ExecuteCommand(sb, whereQuery.Parameters);

                count += deleteCount;
            }

            return count;
        }

        /// <summary>
        /// フレームワーク用のリストを作成します。
        /// </summary>
        /// <param name="isInsert">登録用か</param>
        /// <returns>フレームワーク用のリスト</returns>
        private static List<BatchCommandData<BENotesStatementData>> CreateEntityDataList(bool isInsert)
        {
            // バッチ登録用BE作成
            var entitiesData = new List<BatchCommandData<BENotesStatementData>>();
            // Only inserts write the key and the positional columns. Updates leave those columns
            // as stored.
            if (isInsert)
            {
                entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_ID, DbType.Int32, null, data => data.Id));
                entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_NOTES_STATEMENT_HEADER_ID, DbType.Int32, null, data => data.NotesStatementHeaderId));
                entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_LINE_TYPE, DbType.Int16, null, data => (short)data.LineType));
                entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_PAPER_DIV_TYPE, DbType.Int32, null, data => data.PaperDivType));
                entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_LINE_NUMBER, DbType.Int32, null, data => data.LineNumber));
                entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_COLUMN_NUMBER, DbType.Int32, null, data => data.ColumnNumber));
                entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_DATA_TYPE, DbType.Int16, null, data => (short)data.DataType));
            }
            // The nullable reference and numeric values go through ToDBInt before they become
            // parameters.
            entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_MGR_ID, DbType.Int32, null, data => TableGateway.ToDBInt(data.MgrId)));
            entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_BU_GROUP_ID, DbType.Int32, null, data => TableGateway.ToDBInt(data.BuGroupId)));
            entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_BU_ID, DbType.Int32, null, data => TableGateway.ToDBInt(data.BuId)));
            entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_NUMERIC, DbType.Int32, null, data => TableGateway.ToDBInt(data.Numeric)));
            // Money is passed as is, with no conversion helper, unlike the other value columns.
            entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_MONEY, DbType.Currency, null, data => data.Money));
            // The text parameter is given a size of 4000.
            entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_TEXT, DbType.String, 4000, data => TableGateway.ToDBString(data.Text)));
            entitiesData.Add(new BatchCommandData<BENotesStatementData>(BENotesStatementData.CN_UPDATE_TIME, DbType.DateTime, null, data => TableGateway.ToDBDateTime(data.UpdateTime)));
            return entitiesData;
        }

        /// <summary>
        /// 注記・附属明細書のデータを一括削除時条件に指定された属性に関する注記・附属明細書データと、紐づく注記・附属明細書ヘッダを削除します。
        /// </summary>
        /// <param name="beCondition">BENotesStatementBatchEraseCondition</param>
        /// <returns>件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int DeleteByBatchEraseCondition(BENotesStatementBatchEraseCondition beCondition)
        {
            var gateway = new NotesStatementDataGateway();

            // All of the deletion logic lives in the header class's shared routine, which works
            // with the gateway passed here.
            return DANotesStatementHeader.DeleteByBatchEraseConditionCore(beCondition, gateway);
        }

        /// <summary>
        /// 引数で指定されたマスターIDを持つ注記・附属明細書の件数を取得します。
        /// </summary>
        /// <param name="entryItemType">管理 or 部門グループ or 部門 の区分を表すフラグ。</param>
        /// <param name="masterId">マスターID。</param>
        /// <returns>指定されたマスターIDが何件、注記・附属明細書で使用されているかを数値で表します。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public int GetCountByRefMasterId(EntryItemType entryItemType, int masterId)
        {
            var command = new StringBuilder();
            // Counts all rows of the table, narrowed by the condition appended below.
            command.AppendFormat("SELECT COUNT (*) FROM {0} ", BENotesStatementData.ThisTypeName);

            var whereQuery = new WhereQueryBuilder(command);
            // Throws for an unsupported entry item type before any SQL runs.
            var column = GetTargetColumnName(entryItemType);
            // Filters on the column selected by entryItemType, compared with masterId.
            whereQuery.Append(column, masterId);

            Database database = new Database();
            // The scalar result of COUNT is unboxed to int.
            return (int)database.ExecuteScalar(command.ToString(), whereQuery.GetParameterArray());
        }

        /// <summary>
        /// 引数で指定されたマスターIDを持つ注記・附属明細書の、参照されているマスターIDを削除（NULLを設定）します。
        /// </summary>
        /// <param name="entryItemType">管理 or 部門グループ or 部門 の区分を表すフラグ。</param>
        /// <param name="masterId">マスターID。</param>
        /// <returns>参照されていた件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchClearRefMasterId(EntryItemType entryItemType, int masterId)
        {
            var command = new StringBuilder();
            command.AppendFormat("UPDATE {0} SET ", BENotesStatementData.ThisTypeName);
            // 更新カラム切替え
            var column = GetTargetColumnName(entryItemType);
            command.AppendFormat("{0} = NULL, ", column);
            // The SET list ends here; whereQuery then appends its WHERE text after it in the same
            // builder.
            command.Append("UpdateTime = @UpdateTime ");

            var whereQuery = new WhereQueryBuilder(command);
            whereQuery.Append(column, masterId);        // マスタＩＤ

            // @UpdateTime appears in the SET text rather than in the WHERE condition, so its
            // parameter is added to whereQuery's list by hand so it goes out with the command.
            // Local time is used.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", TableGateway.ToDBDateTime(DateTime.Now)));

            Database database = new Database();
            // Returns the number of rows whose reference was cleared.
            return database.ExecuteCommand(command.ToString(), whereQuery.GetParameterArray());
        }

        /// <summary>
        /// 引数で渡された区分に対応するカラム名を返します。
        /// </summary>
        /// <param name="entryItemType">管理 or 部門グループ or 部門 の区分を表すフラグ。</param>
        /// <returns>引数で渡された区分に対応するカラム名</returns>
        private static string GetTargetColumnName(EntryItemType entryItemType)
        {
            // Exactly three entry item types map to columns, and any other value throws, which
            // stops both master ID methods before they build SQL.
            switch (entryItemType)
            {
                case EntryItemType.Mgr:
                    return BENotesStatementData.CN_MGR_ID;

                case EntryItemType.BuGroup:
                    return BENotesStatementData.CN_BU_GROUP_ID;

                case EntryItemType.Bu:
                    return BENotesStatementData.CN_BU_ID;

                default:
                    throw new TORMETO.BaseFramework.TormetoArgumentException("想定していないentryItemTypeが指定されました。");
            }
        }

        /// <summary>
        /// レコードからエンティティクラスに格納する。
        /// </summary>
        /// <param name="reader">レコード</param>
        /// <returns>注記・附属明細クラス</returns>
        protected static BENotesStatementData CreateFromReader(IDataReader reader)
        {
            var entity = new BENotesStatementData();

            // The ordinal grows by one after each read, so fields must be read in the same order
            // as the columns in the select phrase.
            int i = 0;

            entity.Id = reader.GetInt32(i++);
            entity.NotesStatementHeaderId = reader.GetInt32(i++);
            // Line type and data type are read as Int16, matching the short casts used when they
            // are inserted.
            entity.LineType = (NotesStatementLineType)reader.GetInt16(i++);
            entity.PaperDivType = reader.GetInt32(i++);
            entity.LineNumber = reader.GetInt32(i++);
            entity.ColumnNumber = reader.GetInt32(i++);
            entity.DataType = (NotesStatementDataType)reader.GetInt16(i++);
            // The nullable integer columns are read through FromDBInt, while Money is read
            // directly with GetDecimal.
            entity.MgrId = TableGateway.FromDBInt(reader, i++);
            entity.BuGroupId = TableGateway.FromDBInt(reader, i++);
            entity.BuId = TableGateway.FromDBInt(reader, i++);
            entity.Numeric = TableGateway.FromDBInt(reader, i++);
            entity.Money = reader.GetDecimal(i++);
            entity.Text = TableGateway.FromDBString(reader, i++);
            entity.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

            return entity;
        }
    }
}
