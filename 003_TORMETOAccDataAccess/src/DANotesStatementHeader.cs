/*
 * Reads, inserts, updates and deletes notes-statement header rows in the NotesStatementHeader
 * table, and clears the child tables that point at those headers through their
 * NotesStatementHeaderId. Queries are built by appending a gateway SELECT phrase or a DELETE FROM
 * prefix to a StringBuilder, then letting a WhereQueryBuilder add the WHERE clause and collect its
 * parameters. The gateway or a Database object then executes the query. Methods that take long ID
 * or entry lists split them into chunks of roughly 2000 parameters and run one query per chunk,
 * summing counts or concatenating results. Rows are mapped by column position in CreateFromReader.
 * Insert and update stamp UpdateTime with the local time before writing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 注記・附属明細データ用データアクセスクラスです。
    /// </summary>
    [ExceptionContext(DANotesStatementHeader.Info, DANotesStatementHeader.ErrCode, ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    class DANotesStatementHeader : ContextBoundObject
    {
        /// <summary>
        /// Display name and error code fed to the ExceptionContext attribute on the class; both are
        /// referenced by name there, so renaming either requires changing the attribute.
        /// </summary>
        internal const string Info = "注記・附属明細書ヘッダー";
        internal const string ErrCode = "DANTS";

        /// <summary>
        /// SQL文のWHERE条件句を設定します。
        /// </summary>
        /// <param name="whereQuery"></param>
        /// <param name="beCondition"></param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BENotesStatementCondition beCondition)
        {
            // A null condition adds nothing, so the caller's query runs with no WHERE filter at
            // all.
            if (beCondition == null)
            {
                return;
            }

            // The program ID is bound with size 4, the same width CreateEntityDataList uses for
            // the ProgramId column on insert.
            whereQuery.AppendString(WhereQueryOperator.Equal, "ProgramId", beCondition.ProgramId, null, 4);

            //検索条件として選択経費masterID/部門ID/諸口IDが設定されている
            if (beCondition.EntryList != null && 0 < beCondition.EntryList.Count)
            {
                // One list per ID column, built in parallel, so position k in each list comes from
                // the same entry.
                List<int?> mgrIdList = new List<int?>();
                List<int?> mgrGroupIdList = new List<int?>();
                List<int?> buGroupIdList = new List<int?>();
                List<int?> buIdList = new List<int?>();

                beCondition.EntryList.ForEach
                (
                    entry =>
                    {
                        // An ID of 0 is turned into null before filtering, matching how the insert
                        // and update paths pass these IDs through TableGateway.ToDBInt; a filter
                        // on 0 would not find rows saved that way.
                        mgrIdList.Add(entry.MgrId == 0 ? (int?)null : entry.MgrId);
                        mgrGroupIdList.Add(entry.MgrGroupId == 0 ? (int?)null : entry.MgrGroupId);
                        buGroupIdList.Add(entry.BuGroupId == 0 ? (int?)null : entry.BuGroupId);
                        buIdList.Add(entry.BuId == 0 ? (int?)null : entry.BuId);
                    }
                );

                // All four collections are appended even when every value in one of them is null.
                whereQuery.AppendCollection("MgrId", mgrIdList);
                whereQuery.AppendCollection("MgrGroupId", mgrGroupIdList);
                whereQuery.AppendCollection("BuGroupId", buGroupIdList);
                whereQuery.AppendCollection("BuId", buIdList);
            }

            // Paper numbers are only filtered when at least one is given; an empty or null list
            // leaves PaperNumber unrestricted.
            if (beCondition.PaperNumberList != null && 0 < beCondition.PaperNumberList.Count)
            {
                // PaperNumber values are enum members and are cast to int for the parameter; the
                // first element is passed alongside the whole list.
                List<int> paperNumberList = beCondition.PaperNumberList.Select(paperNumber => (int)paperNumber).ToList();
                whereQuery.Append(WhereQueryOperator.Collection, "PaperNumber", paperNumberList[0], paperNumberList, 0);
            }
        }
        
        /// <summary>
        /// SQL文のWHERE条件句を設定します。
        /// </summary>
        /// <param name="whereQuery"></param>
        /// <param name="beNotesStatementList"></param>
        private static void AppendWherePhrase(WhereQueryBuilder whereQuery, List<BENotesStatement> beNotesStatementList)
        {
            // Statements without a Header are dropped first, so they add no values to any column
            // list.
            List<BENotesStatement> list = beNotesStatementList.FindAll(entity => entity.Header != null);
            // Program IDs are not de-duplicated here, unlike the four ID lists below, so repeated
            // program IDs each take a list slot.
            whereQuery.AppendStringCollection("ProgramId", list.ConvertAll(entity => entity.Header.ProgramId), 4);

            // Same 0-to-null rule as the condition overload; Distinct then collapses repeats,
            // including repeated nulls, so each list has at most one null.
            List<int?> mgrIdList = list.Select(entity => entity.Header.MgrId == 0 ? (int?)null : entity.Header.MgrId).Distinct().ToList();
            List<int?> mgrGroupIdList = list.Select(entity => entity.Header.MgrGroupId == 0 ? (int?)null : entity.Header.MgrGroupId).Distinct().ToList();
            List<int?> buGroupIdList = list.Select(entity => entity.Header.BuGroupId == 0 ? (int?)null : entity.Header.BuGroupId).Distinct().ToList();
            List<int?> buIdList = list.Select(entity => entity.Header.BuId == 0 ? (int?)null : entity.Header.BuId).Distinct().ToList();
            whereQuery.AppendCollection("MgrId", mgrIdList);
            whereQuery.AppendCollection("MgrGroupId", mgrGroupIdList);
            whereQuery.AppendCollection("BuGroupId", buGroupIdList);
            whereQuery.AppendCollection("BuId", buIdList);
        }

        /// <summary>
        /// 一括削除用のWHERE文を追加します。
        /// </summary>
        /// <param name="whereQuery"></param>
        /// <param name="beCondition"></param>
        private static void AppendWherePhrase_BatchErase(WhereQueryBuilder whereQuery, BENotesStatementBatchEraseCondition beCondition)
        {
            // The program ID list is always applied, even when the early return below skips the ID
            // filter, so MgrOrderType.All deletes everything for the listed programs.
            whereQuery.AppendString(WhereQueryOperator.Collection, "ProgramId", null, beCondition.ProgramIdList, 4);
            // Returns with only the program filter when all rows are wanted or no IDs were
            // supplied; a null or empty IdList therefore widens the delete rather than narrowing
            // it.
            if (beCondition.MgrOrderType == MgrOrderType.All || beCondition.IdList == null || beCondition.IdList.Count == 0) 
            {
                return; 
            }

            string columnName;
            // Only Mgr and MgrGroup map to a column here; any other non-All type throws, so a new
            // selection type must be added to this switch before it is used.
            switch (beCondition.MgrOrderType)
            {
                case MgrOrderType.Mgr:
                    columnName = "MgrId";
                    break;

                case MgrOrderType.MgrGroup:
                    columnName = "MgrGroupId";
                    break;

                default:
                    throw new TormetoArgumentException("想定していない会計区分選択タイプが指定されました。");
            }

            // Zero IDs become null, as in the other WHERE builders; the extra true flag is passed
            // straight to AppendCollection.
            List<int?> idList = beCondition.IdList.ConvertAll(delegate(int id) { return id == 0 ? (int?)null : id; });
            whereQuery.AppendCollection(columnName, idList, true);
        }

        /// <summary>
        /// 注記・附属明細データを取得します。
        /// </summary>
        /// <remarks>
        /// 選択経費IDの数が多い場合に一括で選択すると、エラーが発生するため
        /// 2000件ごとに区切って検索を行うように変更する
        /// </remarks>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">更新ロックフラグ</param>
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BENotesStatementHeader> Select(BENotesStatementCondition beCondition, bool withUpdlock)
        {
            var result = new List<BENotesStatementHeader>();

            // With no entries there is nothing to split, so a single query runs; this also covers
            // a null condition, which SelectCore handles without a WHERE clause.
            if (beCondition == null || beCondition.EntryList == null || beCondition.EntryList.Count == 0)
            {
                return this.SelectCore(beCondition, withUpdlock);
            }
            
            //パラメータ数が2100以下になるように、選択経費IDを区切りながら検索を行います。
            var entryQueue = new Queue<BENotesStatementEntry>(beCondition.EntryList);
            while (0 < entryQueue.Count)
            {
                // Each batch runs on a clone whose EntryList is replaced, so the other criteria
                // (program ID, paper numbers) repeat in every batch query.
                var condition = beCondition.Clone();
                condition.EntryList = new List<BENotesStatementEntry>();

                // The counter starts at the clone's fixed parameter count (its EntryList is empty
                // at this point) and grows by 4 per entry. With 3 paper numbers it starts at 4, so
                // entries are added at i = 4, 8, … 1996, giving 499 entries and 4 + 499 × 4 = 2000
                // parameters.
                for (int i = GetParameterCount(condition); 0 < entryQueue.Count && i < 2000; i += 4)
                {
                    condition.EntryList.Add(entryQueue.Dequeue());
                }

                result.AddRange(this.SelectCore(condition, withUpdlock));
            }
            return result;
        }

        /// <summary>
        /// パラメータ数を取得します。
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        private static int GetParameterCount(BENotesStatementCondition beCondition)
        {
            // A null condition counts as no parameters, which is consistent with SelectCore adding
            // no WHERE clause for it.
            if (beCondition == null)
            {
                return 0;
            }

            int parameterCount = 1; //条件 ProgramId

            if (beCondition.PaperNumberList != null)
            {
                // Each paper number is counted as one parameter.
                parameterCount += beCondition.PaperNumberList.Count;
            }

            if (beCondition.EntryList != null)
            {
                // Each entry is counted as four parameters, one for each ID column, whether or not
                // that ID is 0. Example: 2 paper numbers and 3 entries give 1 + 2 + 12 = 15.
                parameterCount += beCondition.EntryList.Count * 4;
            }

            return parameterCount;
        }
        
        /// <summary>
        /// 注記・附属明細データを取得します。
        /// </summary>
        /// <remarks>
        /// 選択経費IDの数が多い場合に一括で選択すると、エラーが発生するため
        /// 2000件ごとに区切って検索を行うように変更する
        /// </remarks>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">更新ロックフラグ</param>
        private List<BENotesStatementHeader> SelectCore(BENotesStatementCondition beCondition, bool withUpdlock)
        {
            // Runs exactly one query for the given condition; the splitting into batches is done
            // by the public Select.
            var result = new List<BENotesStatementHeader>();

            NotesStatementHeaderGateway gateway = new NotesStatementHeaderGateway();
            StringBuilder sb = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sb);
            sb.Append(gateway.SelectPhrase);


            // The SQL Server hint goes directly after the SELECT phrase, where a table hint
            // belongs, while the PostgreSQL hint is appended after the WHERE clause below, where a
            // FOR UPDATE clause belongs; keep this order when changing the query.
            if (withUpdlock)
            {
                sb.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            if (withUpdlock)
            {
                sb.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The reader is disposed by the using block even if mapping a row throws; every row is
            // mapped through CreateFromReader, so the gateway's column order must match it.
            using (IDataReader reader = gateway.ExecuteReader(sb, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// 注記・附属明細データを取得します。
        /// </summary>
        /// <remarks>
        /// 選択経費IDの数が多い場合に一括で選択すると、エラーが発生するため
        /// 2000件ごとに区切って検索を行うように変更する
        /// </remarks>
        /// <param name="beNotesStatementList">検索条件</param>
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Supported)]
        public List<BENotesStatementHeader> Select(List<BENotesStatement> beNotesStatementList)
        {
            // An empty or null list returns an empty result without touching the database.
            if (beNotesStatementList == null || beNotesStatementList.Count == 0)
            {
                return new List<BENotesStatementHeader>();
            }

            //パラメータ数が2100以下になるように、選択経費IDを区切りながら検索を行います。
            var result = new List<BENotesStatementHeader>();
            var mgrDBList = new Queue<BENotesStatement>(beNotesStatementList);
            while (0 < mgrDBList.Count)
            {
                var condition = new List<BENotesStatement>();
                // The counter steps by 5 per statement (one program ID plus four IDs), so a batch
                // holds 400 statements: i runs 0, 5, … 1995. For 1000 statements that means
                // batches of 400, 400 and 200, with results concatenated in order.
                for (int i = 0; 0 < mgrDBList.Count && i < 2000; i += 5)
                {
                    condition.Add(mgrDBList.Dequeue());
                }

                result.AddRange(this.SelectCore(condition));
            }
            return result;
        }
        
        /// <summary>
        /// 注記・附属明細データを取得します。
        /// </summary>
        /// <remarks>
        /// 選択経費IDの数が多い場合に一括で選択すると、エラーが発生するため
        /// 2000件ごとに区切って検索を行うように変更する
        /// </remarks>
        /// <param name="beNotesStatementList">検索条件</param>
        private List<BENotesStatementHeader> SelectCore(List<BENotesStatement> beNotesStatementList)
        {
            // Single query for one batch of statements; no lock hint is applied on this path.
            var result = new List<BENotesStatementHeader>();

            NotesStatementHeaderGateway gateway = new NotesStatementHeaderGateway();
            StringBuilder sb = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sb);
            sb.Append(gateway.SelectPhrase);

            // Statements with a null Header are filtered out inside AppendWherePhrase, but they
            // still used a slot in the batch above.
            AppendWherePhrase(whereQuery, beNotesStatementList);

            using (IDataReader reader = gateway.ExecuteReader(sb, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// 指定した条件の注記・附属明細データを取得します。
        /// </summary>
        /// <param name="id"></param>
        /// <param name="withUpdlock"></param>
        /// <returns></returns>
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BENotesStatementHeader> Select(int id, bool withUpdlock)
        {
            // Usually returns zero or one row, since the filter is on the Id primary key; the list
            // form keeps the same shape as the other Select overloads.
            List<BENotesStatementHeader> result = new List<BENotesStatementHeader>();

            NotesStatementHeaderGateway gateway = new NotesStatementHeaderGateway();
            StringBuilder sb = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sb);
            sb.Append(gateway.SelectPhrase);

            // Lock hints are placed the same way as in SelectCore: the SQL Server hint before the
            // WHERE clause, the PostgreSQL hint after it.
            if (withUpdlock == true)
            {
                sb.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // 主キー同士の条件文
            whereQuery.Append(WhereQueryOperator.Equal, "Id", id);

            if (withUpdlock == true)
            {
                sb.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gateway.ExecuteReader(sb, whereQuery.Parameters))
            {
                while (reader.Read() == true)
                {
                    result.Add(CreateFromReader(reader));
                }
            }
            return result;
        }
              
        /// <summary>
        /// 指定した条件の注記・附属明細データを削除します。
        /// </summary>
        /// <param name="beCondition"></param>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public int DeleteByBatchEraseCondition(BENotesStatementBatchEraseCondition beCondition)
        {
            // Deletes header rows directly by the batch-erase condition. Unlike the Core variant
            // it does not touch child tables.
            NotesStatementHeaderGateway gateway = new NotesStatementHeaderGateway();
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("DELETE FROM {0} ", gateway.TableName);
            
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sb);
            // A MgrOrderType.All condition, or an empty IdList, leaves only the program ID filter,
            // so every header for those programs is deleted.
            AppendWherePhrase_BatchErase(whereQuery, beCondition);

            return gateway.ExecuteCommand(sb, whereQuery.Parameters);
        }

        /// <summary>
        /// 注記・附属明細データを一括削除します。（BatchErase用）
        /// </summary>
        /// <param name="beCondition">参照条件</param>
        public static int DeleteByBatchEraseConditionCore(BENotesStatementBatchEraseCondition beCondition, TableGateway gateway)
        {
            // Deletes from the table of whichever gateway is passed in, selecting rows whose
            // NotesStatementHeaderId belongs to a header that matches the condition; the gateway's
            // table must therefore have that column.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("DELETE FROM {0} ", gateway.TableName);

            //サブクエリの作成
            StringBuilder subQuery = new StringBuilder();
            // The subquery always reads NotesStatementHeader, whatever table the gateway targets.
            subQuery.AppendFormat("SELECT Id FROM {0} ", "NotesStatementHeader");

            // The WHERE clause is built into the subquery buffer, so its parameters are the ones
            // passed with the outer DELETE.
            WhereQueryBuilder subWhereQuery = new WhereQueryBuilder(subQuery);
            AppendWherePhrase_BatchErase(subWhereQuery, beCondition);

            // The subquery text is embedded here; the header rows must still exist when this runs,
            // so children are deleted before their headers.
            sb.AppendFormat("WHERE NotesStatementHeaderId IN ({0});", subQuery);
            return gateway.ExecuteCommand(sb, subWhereQuery.Parameters);
        }

        /// <summary>
        /// 指定の条件のデータのレコード数を取得します。
        /// </summary>
        /// <param name="entryItemType"></param>
        /// <param name="masterId"></param>
        /// <returns></returns>
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Supported)]
        public int GetCountByRefMasterId(EntryItemType entryItemType, int masterId)
        {
            // Counts header rows that reference the given master ID in the column chosen by the
            // entry item type.
            StringBuilder logic = new StringBuilder();
            logic.AppendFormat("SELECT COUNT (*) FROM {0} ", "NotesStatementHeader");

            //エントリーアイテムタイプによって、条件を決定
            string columnName = GetTargetColumnName(entryItemType);

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(logic);
            // Compares the chosen column with masterId; there is no 0-to-null conversion on this
            // path, so masterId is used exactly as passed.
            whereQuery.Append<int>(columnName, masterId);
            
            Database database = new Database();
            // The scalar result is cast straight to int.
            return (int)database.ExecuteScalar(logic.ToString(), whereQuery.GetParameterArray());
        }

        /// <summary>
        /// 注記・附属明細データを一括削除します。（BatchErase用）
        /// </summary>
        /// <param name="entryItemType">会計区分</param>
        /// <param name="masterId">対象マスタID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public int BatchDeleteByRefMasterId(EntryItemType entryItemType, int masterId)
        {
            // Throws before any delete runs if the entry item type has no column mapping.
            string columnName = GetTargetColumnName(entryItemType);
            // Child tables are cleared first because each of these deletes finds its rows through
            // a subquery on NotesStatementHeader; deleting the headers first would leave the
            // subqueries empty and the child rows in place.
            BatchDeleteFromTargetTable("NotesStatementData", columnName, masterId);
            BatchDeleteFromTargetTable("NotesStatementCaption", columnName, masterId);
            BatchDeleteFromTargetTable("NotesStatementClass", columnName, masterId);
            BatchDeleteFromTargetTable("NotesStatementHfText", columnName, masterId);
            BatchDeleteFromTargetTable("NotesStatementItem", columnName, masterId);
            // Only the header delete count is returned; the child delete counts are discarded.
            return BatchDeleteNotesStatementHeader(columnName, masterId);
        }

        /// <summary>
        /// 注記・附属明細データを一括削除します。（BatchErase用）
        /// </summary>
        /// <param name="columnName">参照カラム名</param>
        /// <param name="masterId">対象マスタID</param>
        private int BatchDeleteNotesStatementHeader(string columnName, int masterId)
        {
            // Deletes the header rows themselves; it must run after the child deletes in
            // BatchDeleteByRefMasterId.
            StringBuilder logic = new StringBuilder();
            logic.AppendFormat("DELETE FROM {0} ", "NotesStatementHeader");

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(logic);
            whereQuery.Append<int>(columnName, masterId);

            Database database = new Database();
            return database.ExecuteCommand(logic.ToString(), whereQuery.GetParameterArray());
        }

        /// <summary>
        /// 注記・附属明細データを一括削除します。（BatchErase用）
        /// </summary>
        /// <param name="tableName">参照テーブル名</param>
        /// <param name="columnName">参照カラム名</param>
        /// <param name="masterId">対象マスタID</param>
        private int BatchDeleteFromTargetTable(string tableName, string columnName, int masterId)
        {
            StringBuilder logic = new StringBuilder();
            // Only the header table carries the master ID columns, so the child rows are found
            // through header IDs selected here.
            logic.AppendFormat("SELECT Id FROM {0} ", "NotesStatementHeader");

            //サブクエリの作成
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(logic);
            whereQuery.Append<int>(columnName, masterId);

            StringBuilder query = new StringBuilder();
            query.AppendFormat("DELETE FROM {0} ", tableName);
            // The subquery text, with its placeholder, is embedded in the DELETE; the parameters
            // collected for the subquery are the ones passed on execution.
            query.AppendFormat(" WHERE NotesStatementHeaderId IN ({0}) ", logic);

            Database database = new Database();
            return database.ExecuteCommand(query.ToString(), whereQuery.GetParameterArray());
        }

        /// <summary>
        /// 注記・附属明細データを一括削除します。
        /// </summary>
        /// <param name="tableName">参照テーブル名</param>
        /// <param name="headerIdList">bm_NotesStatementHeaderのID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public int BatchDeleteFromTargetTable(string tableName, List<int> headerIdList)
        {
            // A null or empty ID list deletes nothing and returns 0 without a database call.
            if (headerIdList == null || headerIdList.Count == 0)
            {
                return 0;
            }

            int result = 0;
            // IDs are processed in chunks of at most 2000 so each DELETE stays under the parameter
            // limit. Example: 4500 IDs give chunks of 2000, 2000 and 500, three DELETE statements,
            // with the counts summed.
            Queue<int> headerIdQueue = new Queue<int>(headerIdList);

            while (0 < headerIdQueue.Count)
            {
                // Duplicate IDs are not removed, so a repeated ID takes a parameter slot and may
                // fall in two chunks.
                List<int> enableHeaderIdList = new List<int>();
                while (0 < headerIdQueue.Count && enableHeaderIdList.Count < 2000)
                {
                    enableHeaderIdList.Add(headerIdQueue.Dequeue());
                }

                StringBuilder logic = new StringBuilder();
                logic.AppendFormat("DELETE FROM {0} ", tableName);

                WhereQueryBuilder whereQuery = new WhereQueryBuilder(logic);
                whereQuery.AppendCollection("NotesStatementHeaderId", enableHeaderIdList);

                Database database = new Database();
                // Each chunk runs as a separate command, so an exception part-way leaves the
                // earlier chunks' deletes done within whatever transaction the caller provides.
                result += database.ExecuteCommand(logic.ToString(), whereQuery.GetParameterArray());
            }

            return result;
        }

        /// <summary>
        /// エントリーアイテムタイプに応じたカラム名を返します。
        /// </summary>
        /// <param name="entryItemType">エントリーアイテム</param>
        /// <returns>カラム名</returns>
        private static string GetTargetColumnName(EntryItemType entryItemType)
        {
            // Maps each of the four entry item types to its ID column in NotesStatementHeader; any
            // other value throws.
            switch (entryItemType)
            {
                case EntryItemType.Mgr:
                    return "MgrId";

                case EntryItemType.MgrGroup:
                    return "MgrGroupId";

                case EntryItemType.BuGroup:
                    return "BuGroupId";

                case EntryItemType.Bu:
                    return "BuId";

                default:
                    throw new TormetoArgumentException("想定していないentryItemTypeが指定されました。");
            }
        }

        /// <summary>
        /// 注記・附属明細データを一括削除します。
        /// </summary>
        /// <param name="idList">削除対象のID</param>
        /// <returns>更新件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public int BatchDelete(List<int> idList)
        {
            // Same chunking as the table overload of BatchDeleteFromTargetTable, but it deletes
            // header rows by Id; child rows are not touched here.
            if (idList == null || idList.Count == 0)
            {
                return 0;
            }

            int result = 0;
            Queue<int> idQueue = new Queue<int>(idList);

            while (0 < idQueue.Count)
            {
                List<int> enableIdList = new List<int>();
                while (0 < idQueue.Count && enableIdList.Count < 2000)
                {
                    enableIdList.Add(idQueue.Dequeue());
                }

                StringBuilder logic = new StringBuilder();
                logic.AppendFormat("DELETE FROM {0} ", "NotesStatementHeader");

                WhereQueryBuilder whereQuery = new WhereQueryBuilder(logic);
                whereQuery.AppendCollection("Id", enableIdList);

                Database database = new Database();
                result += database.ExecuteCommand(logic.ToString(), whereQuery.GetParameterArray());
            }

            return result;
        }

        /// <summary>
        /// 注記・附属明細データを一括登録します
        /// </summary>
        /// <param name="beNotesStatementHeaderList">登録処理をかけるエンティティ</param>
        /// <returns>登録後のエンティティ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Supported)]
        public List<BENotesStatementHeader> BatchInsert(List<BENotesStatementHeader> beNotesStatementHeaderList)
        {
            if (beNotesStatementHeaderList == null || beNotesStatementHeaderList.Count == 0)
            {
                return new List<BENotesStatementHeader>();
            }

            // The column mapping is built once and reused for every batch.
            List<BatchCommandData<BENotesStatementHeader>> entityDataList = CreateEntityDataList();

            Queue<BENotesStatementHeader> queue = new Queue<BENotesStatementHeader>(beNotesStatementHeaderList);

            //一括登録
            DAIdGenerator idGenerator = new DAIdGenerator();
            while (0 < queue.Count)
            {
                List<BENotesStatementHeader> batchHeaderList = new List<BENotesStatementHeader>();
                // Headers are written in batches of at most 10, for example 25 headers give
                // batches of 10, 10 and 5.
                while (0 < queue.Count && batchHeaderList.Count < 10)
                {
                    batchHeaderList.Add(queue.Dequeue());
                }

                batchHeaderList.ForEach(
                    delegate(BENotesStatementHeader header)
                    {
                        // UpdateTime is set on the caller's objects, so the new time is visible in
                        // the returned list.
                        header.UpdateTime = System.DateTime.Now;
                    });

                // IDの生成
                int initId = idGenerator.New("NotesStatementHeader", batchHeaderList.Count);

                BatchInsertCommand<BENotesStatementHeader> cmd = new BatchInsertCommand<BENotesStatementHeader>("NotesStatementHeader",
                                                                                                                batchHeaderList.Count,
                                                                                                                entityDataList,
                                                                                                                null,
                                                                                                                initId);
                // The batch command receives the table name, batch size, column mapping and
                // starting ID, and writes this batch's headers.
                cmd.Execute(batchHeaderList);
            }

            // Returns the same list that was passed in, not a copy; any values set during
            // insertion are on those same objects.
            return beNotesStatementHeaderList;
        }

        /// <summary>
        /// 一括登録用のデータリストを作成して返します。
        /// </summary>
        /// <returns>一括登録用データリスト</returns>
        private static List<BatchCommandData<BENotesStatementHeader>> CreateEntityDataList()
        {
            // Defines, for each inserted column, its name, database type, optional size and how to
            // read the value from a header; MgrId-style IDs pass through ToDBInt and booleans
            // become 1 or 0.
            return new List<BatchCommandData<BENotesStatementHeader>>()
            {
                //ヘッダー
                new BatchCommandData<BENotesStatementHeader>("Id", DbType.Int32, null, header => header.Id),
                new BatchCommandData<BENotesStatementHeader>("ProgramId", DbType.String, 4, header => header.ProgramId),
                new BatchCommandData<BENotesStatementHeader>("PaperNumber", DbType.Int32, null, header => (int)header.PaperNumber),

                new BatchCommandData<BENotesStatementHeader>("MgrId", DbType.Int32, null, header => TableGateway.ToDBInt(header.MgrId)),
                new BatchCommandData<BENotesStatementHeader>("MgrGroupId", DbType.Int32, null, header => TableGateway.ToDBInt(header.MgrGroupId)),
                new BatchCommandData<BENotesStatementHeader>("BuGroupId", DbType.Int32, null, header => TableGateway.ToDBInt(header.BuGroupId)),
                new BatchCommandData<BENotesStatementHeader>("BuId", DbType.Int32, null, header => TableGateway.ToDBInt(header.BuId)),

                new BatchCommandData<BENotesStatementHeader>("AutoMode", DbType.Int16, null, header => header.AutoMode ? 1 : 0),
                new BatchCommandData<BENotesStatementHeader>("UpdateTime", DbType.DateTime, null, header => TableGateway.ToDBDateTime(header.UpdateTime)),
                new BatchCommandData<BENotesStatementHeader>("IsNotOutputSundry", DbType.Int16, null, header => header.IsNotOutputSundry ? 1 : 0),
            };
        }

        /// <summary>
        /// データリーダーから注記・附属明細ヘッダーを作成します。
        /// </summary>
        /// <param name="reader">データリーダー</param>
        /// <returns>注記・附属明細ヘッダー</returns>
        protected static BENotesStatementHeader CreateFromReader(IDataReader reader)
        {
            // Columns are read strictly by position, so this order (Id, ProgramId, PaperNumber,
            // four IDs, AutoMode, UpdateTime, IsNotOutputSundry) must match gateway.SelectPhrase.
            BENotesStatementHeader header = new BENotesStatementHeader();
            int index = 0;
            header.Id = reader.GetInt32(index++);
            header.ProgramId = TableGateway.FromDBString(reader, index++);
            // PaperNumber is stored as an int and cast back to the enum without range checking.
            header.PaperNumber = (NotesStatementPaperNumber)reader.GetInt32(index++);
            header.MgrId = TableGateway.FromDBInt(reader, index++);
            header.MgrGroupId = TableGateway.FromDBInt(reader, index++);
            header.BuGroupId = TableGateway.FromDBInt(reader, index++);
            header.BuId = TableGateway.FromDBInt(reader, index++);
            // The boolean flags are stored as Int16 and any non-zero value reads as true,
            // mirroring the 1/0 written on insert and update.
            header.AutoMode = reader.GetInt16(index++) != 0;
            header.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            header.IsNotOutputSundry = reader.GetInt16(index++) != 0;
            return header;
        }

        /// <summary>
        /// 注記・附属明細データを登録します。
        /// </summary>
        /// <param name="beInsert">登録するエンティティ</param>
        /// <returns>登録後のエンティティ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BENotesStatementHeader Insert(BENotesStatementHeader beInsert)
        {
            NotesStatementHeaderGateway gateway = new NotesStatementHeaderGateway();
            // A new ID is taken from the generator and written onto the caller's entity,
            // overwriting any existing Id.
            beInsert.Id = new DAIdGenerator().New("NotesStatementHeader");
            // UpdateTime uses local time, the same as the batch insert and update paths.
            beInsert.UpdateTime = System.DateTime.Now;
            gateway.Insert(beInsert.Id,
                           beInsert.ProgramId,
                           beInsert.PaperNumber,
                           TableGateway.ToDBInt(beInsert.MgrId),
                           TableGateway.ToDBInt(beInsert.MgrGroupId),
                           TableGateway.ToDBInt(beInsert.BuGroupId),
                           TableGateway.ToDBInt(beInsert.BuId),
                           beInsert.AutoMode ? (short)1 : (short)0,
                           TableGateway.ToDBDateTime(beInsert.UpdateTime),
                           beInsert.IsNotOutputSundry ? (short)1 : (short)0);
            // The same instance is returned, now holding its generated Id and UpdateTime.
            return beInsert;
        }

        /// <summary>
        /// 注記・附属明細データを削除します。
        /// </summary>
        /// <param name="beDelete">削除するエンティティ</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BENotesStatementHeader beDelete)
        {
            NotesStatementHeaderGateway gateway = new NotesStatementHeaderGateway();
            // Deletes only by Id; child rows referring to this header are not deleted here.
            return gateway.Delete(beDelete.Id);
        }

        /// <summary>
        /// 指定したIDの注記・附属明細データを削除します。
        /// </summary>
        /// <param name="id">削除対象のID</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(int id)
        {
            NotesStatementHeaderGateway gateway = new NotesStatementHeaderGateway();
            return gateway.Delete(id);
        }

        /// <summary>
        /// 注記・附属明細データを更新します。
        /// </summary>
        /// <param name="beUpdate">更新するエンティティ</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新後のエンティティ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BENotesStatementHeader Update(BENotesStatementHeader beUpdate, out int updatedCount)
        {
            NotesStatementHeaderGateway gateway = new NotesStatementHeaderGateway();
            // UpdateTime is refreshed on the caller's entity before the write, even if no row ends
            // up matching the Id.
            beUpdate.UpdateTime = System.DateTime.Now;
            // The row is matched by beUpdate.Id, and updatedCount reports how many rows the
            // gateway changed, so 0 means no header has that Id.
            updatedCount = gateway.Update(beUpdate.Id,
                                          beUpdate.ProgramId,
                                          beUpdate.PaperNumber,
                                          TableGateway.ToDBInt(beUpdate.MgrId),
                                          TableGateway.ToDBInt(beUpdate.MgrGroupId),
                                          TableGateway.ToDBInt(beUpdate.BuGroupId),
                                          TableGateway.ToDBInt(beUpdate.BuId),
                                          beUpdate.AutoMode ? (short)1 : (short)0,
                                          TableGateway.ToDBDateTime(beUpdate.UpdateTime),
                                          beUpdate.IsNotOutputSundry ? (short)1 : (short)0);
            return beUpdate;
        }
    }
}
