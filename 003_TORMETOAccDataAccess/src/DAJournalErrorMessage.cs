/*
 * Reads and writes error-message headers (JournalErrorMessage) and their numbered lines
 * (JournalErrorMessageEntry), each line holding debit and credit account, sub-account and section
 * ids. The wrapper methods combine the header calls from the partial counterpart with the line
 * calls here. Selects load headers and then attach their lines in blocks of 100. Inserts stamp the
 * header Id on each line before batch-inserting it, and deletes remove lines before headers. Most
 * writes also record a sync log through LocalDatabase. A second group counts or clears line
 * references to account ids and purges rows left without references.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

#endregion

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 伝票エラーメッセージを取得する。
    /// </summary>
    [ExceptionContext("伝票エラーメッセージ", "DAJEM", ServerLayerType.DataAccess)]
    [SessionContext(SessionMode.FullAuto)]
    [LoggingContext]
    internal partial class DAJournalErrorMessage : ContextBoundObject
    {
        /// <summary>
        /// Rows per block handed to BatchInsertCommand, for both header and line batch inserts.
        /// </summary>
        private const int BatchInsertBlockCount = 10;
        /// <summary>
        /// Sync-log criterion for lines. It keys on the header id, so every line of one header
        /// yields the same string; header 5, for example, gives "JournalErrorMessageId = 5".
        /// </summary>
        private const string SyncLogEntryFormat = "JournalErrorMessageId = {0}";
        /// <summary>
        /// Sync-log criterion for headers, keyed on their own Id.
        /// </summary>
        private const string SyncLogFormat = "Id = {0}";

        /// <summary>
        /// Same texts as the ExceptionContext attribute arguments above.
        /// </summary>
        internal const string Info = "伝票エラーメッセージ";
        internal const string ErrCode = "DAJEM";
        /// <summary>デフォルトコンストラクタ</summary>
        public DAJournalErrorMessage() { }

        /// <summary>
        /// 指定したDataReaderから明細Entryのオブジェクトを返す。
        /// </summary>
        /// <param name="reader">Entryオブジェクトに詰める値を保持するDataReader</param>
        protected static BEJournalErrorMessageEntry CreateEntryFromReader(IDataReader reader)
        {
            var entry = new BEJournalErrorMessageEntry();

            // Columns are read by position, so this order must match the column order of the entry
            // gateway's select phrase. The two leading ids are read as non-null, and the six
            // account references go through FromDBInt so that database NULL is accepted.
            int index = 0;
            entry.JournalErrorMessageId = reader.GetInt32(index++);
            entry.LineNumber = reader.GetInt32(index++);
            entry.DrKmkId = TableGateway.FromDBInt(reader, index++);
            entry.DrHojoId = TableGateway.FromDBInt(reader, index++);
            entry.DrShoId = TableGateway.FromDBInt(reader, index++);
            entry.CrKmkId = TableGateway.FromDBInt(reader, index++);
            entry.CrHojoId = TableGateway.FromDBInt(reader, index++);
            entry.CrShoId = TableGateway.FromDBInt(reader, index++);

            return entry;
        }

        /// <summary>
        /// 明細検索用のWHERE句を追加する。
        /// </summary>
        /// <param name="whereQuery">WHERE句を追加するビルダー</param>
        /// <param name="beCondition">検索条件</param>
        protected static void AppendWherePhraseForEntry(WhereQueryBuilder whereQuery, BEJournalErrorMessageCondition beCondition)
        {
            // A null condition adds nothing, so the caller's query selects every line.
            if (beCondition == null)
            {
                return;
            }

            // Only the Id part of the condition is used, applied to the line's
            // JournalErrorMessageId column; code, name and use-mode filters have no effect on
            // lines.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "JournalErrorMessageId", beCondition.Id, beCondition.IdCollection);
        }

        #region Entryクエリ実行系メソッド

        /// <summary>
        /// 指定された条件に合致する伝票エラーメッセージ明細を取得する
        /// </summary>
        /// <param name="beCondition">取得時の検索条件</param>
        /// <param name="withUpdlock">更新ロック</param>
        /// <returns>条件に合致した伝票エラーメッセージ明細Entryのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalErrorMessageEntry> SelectEntry(
            BEJournalErrorMessageCondition beCondition, bool withUpdlock)
        {
            var list = new List<BEJournalErrorMessageEntry>();

            var gateway = new JournalErrorMessageEntryGateway();
            var query = new StringBuilder();
            var where = new WhereQueryBuilder(query);

            // ByCache redirects the read to the local cache database instead of the gateway's
            // default reader.
            if (beCondition != null && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }

            query.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                // The SQL Server-style hint sits straight after the select phrase, where a table
                // hint belongs. The PostgreSQL-style hint is appended after ORDER BY at the very
                // end. DatabaseFactory supplies the text of both.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhraseForEntry(where, beCondition);
            }

            // Sorting by header id and then line number keeps each header's lines in line order,
            // and MargeEntry carries that order into each header's list.
            query.Append(" ORDER BY JournalErrorMessageId ASC, LineNumber ASC");

            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The using block disposes the reader once every row has been turned into an entry.
            using (IDataReader reader = gateway.ExecuteReader(query, where.Parameters))
            {
                while (reader.Read())
                {
                    list.Add(CreateEntryFromReader(reader));
                }
            }

            return list;
        }

        /// <summary>
        /// 指定されたEntryを削除する
        /// </summary>
        /// <param name="beDelete">削除するEntry</param>
        /// <returns>削除したデータ件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteEntry(BEJournalErrorMessageEntry beDelete)
        {
            var gateway = new JournalErrorMessageEntryGateway();

            // Deletes by JournalErrorMessageId, so every line of the owning header is removed, not
            // only the line passed in. The result is the number of lines removed.
            var result = gateway.Delete(beDelete.JournalErrorMessageId);

            // The sync log is written only when at least one row was removed.
            if (result > 0)
            {
                var via = new LocalDatabase();
                // The criterion records the header id, so one log entry covers all removed lines
                // of that header.
                via.WriteSyncLog("JournalErrorMessageEntry",
                                 SyncCommandType.Delete, 
                                 string.Format(SyncLogEntryFormat, beDelete.JournalErrorMessageId));
            }

            return result;
        }

        /// <summary>
        /// 指定された伝票エラーメッセージIDを持つEntryを削除する
        /// </summary>
        /// <param name="journalErrorMessageId">伝票エラーメッセージID</param>
        /// <returns>削除したデータ件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteEntry(int journalErrorMessageId)
        {
            var gateway = new JournalErrorMessageEntryGateway();

            // Removes all lines of the given header. A zero result means the header had no lines,
            // and then no sync log is written.
            var result = gateway.Delete(journalErrorMessageId);

            if (result > 0)
            {
                var via = new LocalDatabase();
                via.WriteSyncLog("JournalErrorMessageEntry",
                                 SyncCommandType.Delete,
                                 string.Format(SyncLogEntryFormat, journalErrorMessageId));
            }

            return result;
        }

        /// <summary>
        /// 指定された条件に合致する伝票エラーメッセージデータを、伝票エラーメッセージ明細データをマージして取得する。
        /// </summary>
        /// <param name="beCondition">取得時の検索条件</param>
        /// <param name="withUpdlock">更新ロック</param>
        /// <returns>条件に合致した伝票エラーメッセージヘッダーのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalErrorMessage> SelectWrapper(
            BEJournalErrorMessageCondition beCondition, bool withUpdlock)
        {
            // Headers are read first with the same lock flag, and lines are then loaded for
            // exactly those header ids.
            var beJournalErrorMessageList = Select(beCondition, withUpdlock);

            // The cache flag is passed on so that lines come from the same source as their
            // headers.
            var byCache = (beCondition != null && beCondition.ByCache);
            this.MargeEntry(beJournalErrorMessageList, withUpdlock, byCache);

            return beJournalErrorMessageList;
        }

        /// <summary>
        /// 指定された条件に合致する伝票エラーメッセージデータを、伝票エラーメッセージ明細データをマージして取得する。
        /// </summary>
        /// <param name="beCondition">取得時の検索条件</param>
        /// <returns>条件に合致した伝票エラーメッセージヘッダーのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalErrorMessage> SelectWrapper(
            BEJournalErrorMessageCondition beCondition)
        {
            return SelectWrapper(beCondition, false);
        }

        /// <summary>
        /// 伝票エラーメッセージデータを、伝票エラーメッセージ明細データをマージして登録する。
        /// </summary>
        /// <param name="beInsert">登録する伝票エラーメッセージデータ</param>
        /// <returns>登録した伝票エラーメッセージデータ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEJournalErrorMessage InsertWrapper(BEJournalErrorMessage beInsert)
        {
            // Insert assigns a freshly generated Id and UpdateTime to beInsert. Each line must
            // receive that Id before insertion, or it would be stored under whatever id it held
            // before.
            var result = this.Insert(beInsert);

            result.JournalErrorMessageEntryList.ForEach(target => { target.JournalErrorMessageId = result.Id; });
            BatchInsertEntry(result.JournalErrorMessageEntryList);

            return result;
        }

        /// <summary>
        /// 指定された伝票エラーメッセージデータを、明細データと一緒に削除する。
        /// </summary>
        /// <param name="beDelete">削除する伝票</param>
        /// <returns>削除したデータ件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteWrapper(BEJournalErrorMessage beDelete)
        {
            // Lines are removed before the header so that no line is left pointing at a deleted
            // header id. Only the header count is returned.
            this.DeleteEntry(beDelete.Id);
            return this.Delete(beDelete);
        }

        /// <summary>
        /// 指定されたＩＤをもつ伝票エラーメッセージデータを、明細データと一緒に削除する。
        /// </summary>
        /// <param name="id">削除する伝票のＩＤ</param>
        /// <returns>削除したデータ件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteWrapper(int id)
        {
            // Same order as the entity overload: lines first, then the header row.
            this.DeleteEntry(id);
            return this.Delete(id);
        }

        /// <summary>
        /// 伝票エラーメッセージデータ全数を、明細データと一緒に削除する。
        /// </summary>
        /// <returns>削除したデータ件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteAllWrapper()
        {
            var gateway = new JournalErrorMessageEntryGateway();
            // The line table is cleared through its gateway and logged with an all-rows criterion,
            // since there is no single id to record.
            gateway.Delete();
            LocalDatabase via = new LocalDatabase();
            via.WriteSyncLog("JournalErrorMessageEntry",
                             SyncCommandType.Delete, 
                             "JournalErrorMessageId > 0");

            var gatewayHeader = new JournalErrorMessageGateway();
            // Only the header count is returned; the number of deleted lines is discarded.
            var result = gatewayHeader.DeleteAll();
            via.WriteSyncLog("JournalErrorMessage",
                             SyncCommandType.Delete, 
                             "Id > 0");

            return result;
        }

        /// <summary>
        /// 指定された伝票エラーメッセージデータで更新したら明細データも更新する。
        /// </summary>
        /// <param name="beUpdate">更新する伝票エラーメッセージデータ</param>
        /// <param name="updatedCount">更新したレコード数</param>
        /// <returns>更新した伝票エラーメッセージデータ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEJournalErrorMessage UpdateWrapper(BEJournalErrorMessage beUpdate, out int updatedCount)
        {
            // Lines are replaced, not merged: all stored lines of this header are deleted and the
            // current JournalErrorMessageEntryList is re-inserted. This also happens when
            // updatedCount is zero.
            var result = this.Update(beUpdate, out updatedCount);

            this.DeleteEntry(result.Id);

            // Each line gets the header Id before re-insertion, as in InsertWrapper.
            result.JournalErrorMessageEntryList.ForEach(beJournalErrorMessageEntry => beJournalErrorMessageEntry.JournalErrorMessageId = result.Id);
            this.BatchInsertEntry(result.JournalErrorMessageEntryList);

            return result;
        }

        /// <summary>
        /// 指定された伝票エラーメッセージデータリストをまとめて登録する
        /// </summary>
        /// <param name="beInsertList">登録したい伝票エラーメッセージデータリスト</param>
        /// <param name="insertedCount">登録したレコード数</param>
        /// <returns>登録した伝票エラーメッセージデータ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]    
        public virtual List<BEJournalErrorMessage> BatchInsertWrapper(List<BEJournalErrorMessage> beInsertList, out int insertedCount)
        {
            // Null or empty input returns a new empty list with a zero count and touches no table
            // or sync log.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                insertedCount = 0;
                return new List<BEJournalErrorMessage>();
            }

            // ヘッダー用
            var batchDataes = new List<BatchCommandData<BEJournalErrorMessage>>()
                              {
                                  new BatchCommandData<BEJournalErrorMessage>
                                      ("Id", DbType.Int32, null, message => message.Id),
                                  new BatchCommandData<BEJournalErrorMessage>
                                      ("Code", DbType.StringFixedLength, 4, message => message.Code),
                                  new BatchCommandData<BEJournalErrorMessage>
                                      ("Kana", DbType.String, 5, message => TableGateway.ToDBString(message.Kana)),
                                  new BatchCommandData<BEJournalErrorMessage>
                                      ("Name", DbType.String, 34, message => message.Name),
                                  new BatchCommandData<BEJournalErrorMessage>
                                      ("UseMode", DbType.Int16, null, message => (message.UseMode ? (Int16)1 : (Int16)0)),
                                  new BatchCommandData<BEJournalErrorMessage>
                                      ("MgrId", DbType.Int32, null, message => TableGateway.ToDBInt(message.MgrId)),
                                  new BatchCommandData<BEJournalErrorMessage>
                                      ("Message", DbType.String, 256, message => message.Message),
                                  new BatchCommandData<BEJournalErrorMessage>
                                      ("UpdateTime", DbType.DateTime, null, message => TableGateway.ToDBDateTime(message.UpdateTime))
                              };

            // Each BatchCommandData above gives a column name, a DbType, a size (null where none
            // applies) and a value selector. UseMode is converted to 0/1, and nullable values go
            // through TableGateway. This function builds the header sync-log criterion from each
            // row's Id.
            Func<BEJournalErrorMessage, string> syncLog = message => string.Format(SyncLogFormat, message.Id);

            // Only headers with Id 0 count toward the number of ids reserved, and the value
            // DAIdGenerator.New returns is passed to BatchInsertCommand as minId. For example, 3
            // headers with Id 0 out of 5 reserve 3 ids.
            var insertTargetCount = beInsertList.Count(target => (target.Id == 0));
            var minId = new DAIdGenerator().New("JournalErrorMessage", insertTargetCount);

            var query = new BatchInsertCommand<BEJournalErrorMessage>("JournalErrorMessage", BatchInsertBlockCount, 
                                                                       batchDataes, syncLog, minId);

            // Execute inserts in blocks of BatchInsertBlockCount rows and returns the number of
            // rows inserted.
            insertedCount = query.Execute(beInsertList);

            // Lines are stamped with each header's Id as read after Execute has run. The lines of
            // all headers are then inserted in a single BatchInsertEntry call.
            if (insertedCount > 0)
            {
                var entryList = new List<BEJournalErrorMessageEntry>();
                beInsertList.ForEach(target =>
                {
                    target.JournalErrorMessageEntryList.ForEach(targetEntry =>
                    {
                        targetEntry.JournalErrorMessageId = target.Id;
                    });
                    entryList.AddRange(target.JournalErrorMessageEntryList);
                });

                BatchInsertEntry(entryList);
                
                var via = new LocalDatabase();
                // The header sync log is written after the lines are inserted and uses the
                // criteria collected by the command; line sync logging happens inside
                // BatchInsertEntry.
                via.WriteSyncLog("JournalErrorMessage", SyncCommandType.Insert, query.Criterias);
            }

            // The caller's own list is returned, with its headers and lines updated in place.
            return beInsertList;
        }

        /// <summary>
        /// 指定された伝票エラーメッセージ明細データリストをまとめて登録する
        /// </summary>
        /// <param name="beInsertList">登録したい伝票エラーメッセージ明細リスト</param>
        /// <returns>登録した伝票エラーメッセージ明細リストのレコード件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchInsertEntry(List<BEJournalErrorMessageEntry> beInsertList)
        {
            var batchDataes = new List<BatchCommandData<BEJournalErrorMessageEntry>>()
                              {
                                  new BatchCommandData<BEJournalErrorMessageEntry>
                                      ("JournalErrorMessageId", DbType.Int32, null, messageEntry => messageEntry.JournalErrorMessageId),
                                  new BatchCommandData<BEJournalErrorMessageEntry>
                                      ("LineNumber", DbType.Int32, null, messageEntry => messageEntry.LineNumber),
                                  new BatchCommandData<BEJournalErrorMessageEntry>
                                      ("DrKmkId", DbType.Int32, null, messageEntry => TableGateway.ToDBInt(messageEntry.DrKmkId)),
                                  new BatchCommandData<BEJournalErrorMessageEntry>
                                      ("DrHojoId", DbType.Int32, null, messageEntry => TableGateway.ToDBInt(messageEntry.DrHojoId)),
                                  new BatchCommandData<BEJournalErrorMessageEntry>
                                      ("DrShoId", DbType.Int32, null, messageEntry => TableGateway.ToDBInt(messageEntry.DrShoId)),
                                  new BatchCommandData<BEJournalErrorMessageEntry>
                                      ("CrKmkId", DbType.Int32, null, messageEntry => TableGateway.ToDBInt(messageEntry.CrKmkId)),
                                  new BatchCommandData<BEJournalErrorMessageEntry>
                                      ("CrHojoId", DbType.Int32, null, messageEntry => TableGateway.ToDBInt(messageEntry.CrHojoId)),
                                  new BatchCommandData<BEJournalErrorMessageEntry>
                                      ("CrShoId", DbType.Int32, null, messageEntry => TableGateway.ToDBInt(messageEntry.CrShoId)),
                              };

            // Lines have no id of their own, so the criterion uses the header id and minId below
            // is 0.
            Func<BEJournalErrorMessageEntry, string> syncLog = messageEntry => string.Format(SyncLogEntryFormat, messageEntry.JournalErrorMessageId);

            var query = new BatchInsertCommand<BEJournalErrorMessageEntry>("JournalErrorMessageEntry", BatchInsertBlockCount,
                                                                            batchDataes, syncLog, 0);

            var result = query.Execute(beInsertList);

            if (result > 0)
            {
                // Many lines share one header id and therefore one criterion string. The HashSet
                // drops the duplicates, so a header 5 with three lines logs "JournalErrorMessageId
                // = 5" once instead of three times.
                var syncLogHash = new HashSet<string>();
                query.Criterias.ForEach(target => { syncLogHash.Add(target); });
                var criterias = syncLogHash.ToList();

                var via = new LocalDatabase();
                via.WriteSyncLog("JournalErrorMessageEntry", SyncCommandType.Insert, criterias);
            }

            return result;
        }

        /// <summary>
        /// 指定された伝票エラーメッセージヘッダーに明細情報をマージする
        /// </summary>
        /// <param name="beJournalErrorMessageList">伝票エラーメッセージヘッダーリスト</param>
        /// <param name="withUpdlock">更新ロック</param>
        /// <param name="byCache">ローカルキャッシュから読み込む場合はtrue、そうでない場合はfalse</param>
        protected virtual void MargeEntry(
            List<BEJournalErrorMessage> beJournalErrorMessageList, bool withUpdlock, bool byCache)
        {
            // Headers are split into blocks of 100, so each SelectEntry IN list holds at most 100
            // ids.
            List<List<BEJournalErrorMessage>> blockList = new List<List<BEJournalErrorMessage>>();

            List<BEJournalErrorMessage> innerList = new List<BEJournalErrorMessage>();
            blockList.Add(innerList);

            var listCount = beJournalErrorMessageList.Count;
            var nextLine = 0;

            // 分割
            while (nextLine * 100 < beJournalErrorMessageList.Count)
            {
                // Trace for 250 headers: passes 0 and 1 copy rows 0-99 and 100-199, and each opens
                // a new block. Pass 2 starts at 200; 300 exceeds 250, so count becomes 50 and rows
                // 200-249 fill the third block. With exactly 200 headers, the last full pass
                // leaves an empty trailing block.
                var startNo = 100 * nextLine;
                var count = 100;

                if ((startNo + count) > listCount)
                {
                    count = listCount - startNo;

                    innerList.AddRange(beJournalErrorMessageList.GetRange(startNo, count));
                }
                else
                {
                    innerList.AddRange(beJournalErrorMessageList.GetRange(startNo, count));

                    innerList = new List<BEJournalErrorMessage>();
                    blockList.Add(innerList);
                }

                nextLine++;
            }

            blockList.ForEach(targetBlock =>
            {
                // Empty blocks are skipped. This covers the trailing block after an exact multiple
                // of 100, and the single block when the header list is empty.
                if (targetBlock.Count == 0)
                {
                    return;
                }
                
                var beCondition = new BEJournalErrorMessageCondition();
                beCondition.IdOperator = WhereQueryOperator.In;
                beCondition.ByCache = byCache;
                targetBlock.ForEach(target => beCondition.IdCollection.Add(target.Id));

                // Each block's lines are read with the caller's lock flag and with the cache flag
                // set on the condition.
                var beJournalErrorMessageEntryList = SelectEntry(beCondition, withUpdlock);

                // Grouping by header id keeps, inside each group, the id and line-number order
                // that SelectEntry produced.
                var messageLookup = beJournalErrorMessageEntryList.ToLookup(target => target.JournalErrorMessageId);

                targetBlock.ForEach(target =>
                {
                    // Headers with no lines are left as they are. Matched lines are appended to
                    // whatever the header's list already holds.
                    if (messageLookup.Contains(target.Id))
                    {
                        target.JournalErrorMessageEntryList.AddRange(messageLookup[target.Id]);
                    }
                });
            });
        }

        #endregion

        #region DeleteRef
        // 勘定科目に紐付く伝票エラーメッセージが存在するか
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectContainMasterCount(int kmkId)
        {
            var gateway = new JournalErrorMessageEntryGateway();

            var query = new StringBuilder();
            var where = new WhereQueryBuilder(query);

            // Counts lines that reference the account on either the debit or the credit side. The
            // same id is bound to two parameters, one for each side.
            query.AppendFormat("SELECT COUNT(JournalErrorMessageId) FROM {0} ", gateway.TableName);
            query.Append("WHERE (DrKmkId = @DrKmkId) OR (CrKmkId = @CrKmkId)");

            where.Parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, kmkId));
            where.Parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, kmkId));

            // The scalar result is cast straight to int.
            return (int)gateway.ExecuteScalar(query, where.Parameters);
        }

        // 指定されたMgrIdに紐付く伝票エラーメッセージが存在するか
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectContainMgrCount(int id)
        {
            var gateway = new JournalErrorMessageGateway();

            var query = new StringBuilder();
            var where = new WhereQueryBuilder(query);

            // Counts headers, not lines, whose MgrId equals the given id.
            query.AppendFormat("SELECT COUNT(*) FROM {0} WHERE MgrId = @MgrId", gateway.TableName);

            where.Parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, id));

            return (int)gateway.ExecuteScalar(query, where.Parameters);
        }

        // 勘定科目、補助科目、節科目に当たる勘定科目が存在するか
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectContainKmkMasterCount(EntryItemType type, int id)
        {
            var gateway = new JournalErrorMessageEntryGateway();

            var query = new StringBuilder();
            var where = new WhereQueryBuilder(query);

            query.AppendFormat("SELECT COUNT(JournalErrorMessageId) FROM {0} ", gateway.TableName);
            // Hojo and Cyu both test the sub-account columns, and Bu tests the section columns.
            // The parameter names stay @DrKmkId and @CrKmkId for every type. Any other type throws
            // TormetoArgumentException.
            switch (type)
            {
                case EntryItemType.Kmk:
                    query.Append("WHERE (DrKmkId = @DrKmkId) OR (CrKmkId = @CrKmkId)");
                    break;
                case EntryItemType.Hojo:
                case EntryItemType.Cyu:
                    query.Append("WHERE (DrHojoId = @DrKmkId) OR (CrHojoId = @CrKmkId)");
                    break;
                case EntryItemType.Bu:
                    query.Append("WHERE (DrShoId = @DrKmkId) OR (CrShoId = @CrKmkId)");
                    break;
                default:
                    throw new TormetoArgumentException("entryItemType に不正な値が渡されました。");
            }

            where.Parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, id));
            where.Parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, id));

            return (int)gateway.ExecuteScalar(query, where.Parameters);
        }

        // 伝票エラーメッセージ明細参照先勘定科目更新
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefKmkJournalErrorMessageEntry(EntryItemType type, List<int> kmkIdList)
        {
            // Null or empty input returns before any SQL is built.
            if (kmkIdList == null || kmkIdList.Count == 0)
            {
                return;
            }

            StringBuilder queryString = null;

            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryStringBase.AppendFormat("UPDATE {0} SET ", "JournalErrorMessageEntry");
            // The base text holds format placeholders that CreateUpdateQuery fills twice, once
            // with debit and once with credit column names. Kmk clears account, sub-account and
            // section; Cyu clears sub-account and section; Hojo and Bu each clear one column. The
            // first placeholder is always the column tested by IN. Any other type returns without
            // updating.
            switch (type)
            {
                case EntryItemType.Kmk:
                    queryStringBase.Append("{0} = NULL, {1} = NULL, {2} = NULL WHERE {0} IN({3});");
                    break;
                case EntryItemType.Cyu:
                    queryStringBase.Append("{0} = NULL,{1} = NULL WHERE {0} IN({2});");
                    break;
                case EntryItemType.Hojo:
                case EntryItemType.Bu:
                    queryStringBase.Append("{0} = NULL WHERE {0} IN({1});");
                    break;
                default:
                    return;
            }

            // Ids go into numbered parameters. At every 2000 parameters the pending statement runs
            // and the buffers reset, but paramNumber keeps counting. For example, 2001 ids run one
            // command with @KmkId1..@KmkId2000 and a second with @KmkId2001.
            int paramNumber = 0;
            kmkIdList.ForEach(kmkId =>
            {
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }
                var paramName = string.Format("@KmkId{0}", ++paramNumber);
                inParamStringBase.Append(paramName);
                cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkId));

                // The size check comes after each id is added, so a full chunk holds exactly 2000
                // ids.
                if (cmdParam.Count >= 2000)
                {
                    queryString = new StringBuilder();

                    // 更新
                    queryString = this.CreateUpdateQuery(type, inParamStringBase, queryStringBase);

                    var database = new Database();
                    database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());

                    // list初期化
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }
            });

            // Runs the remainder. This is skipped when the id count is an exact multiple of 2000,
            // because the buffers were just reset.
            if (inParamStringBase.Length > 0)
            {
                queryString = new StringBuilder();

                // 更新
                queryString = this.CreateUpdateQuery(type, inParamStringBase, queryStringBase);

                var database = new Database();
                database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }


        /// <summary>
        /// Sets UpdateTime to the current time on every header that has a line referencing any
        /// given id on the debit or credit side. Its subquery reads the line columns, so it has to
        /// run before UpdateRefKmkJournalErrorMessageEntry clears them.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefKmkJournalErrorMessageHeader(EntryItemType type, List<int> kmkIdList)
        {
            StringBuilder queryString = null;

            StringBuilder queryStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryStringBase.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime ", "JournalErrorMessage");
            // One timestamp is taken for all chunks, so every touched header gets the same
            // UpdateTime.
            var dateNow = DateTime.Now;

            queryStringBase.Append("WHERE Id IN (");
            queryStringBase.AppendFormat("SELECT JournalErrorMessageId FROM {0} ", "JournalErrorMessageEntry");
            // The {0} placeholder appears twice in each WHERE text, and AppendFormat fills both
            // with the same parameter list. Cyu and Hojo both match the sub-account columns.
            switch (type)
            {
                case EntryItemType.Kmk:
                    queryStringBase.Append("WHERE DrKmkId IN({0}) OR CrKmkId IN({0}));");
                    break;
                case EntryItemType.Cyu:
                case EntryItemType.Hojo:
                    queryStringBase.Append("WHERE DrHojoId IN({0}) OR CrHojoId IN({0}));");
                    break;
                case EntryItemType.Bu:
                    queryStringBase.Append("WHERE DrShoId IN({0}) OR CrShoId IN({0}));");
                    break;
            }

            // 伝票エラーメッセージヘッダーの更新時間更新

            #region 伝票エラーメッセージエントリー参照中科目参照削除

            StringBuilder inParamString = new StringBuilder();
            int paramNumber = 0;

            // Chunked like the line update: every 2000 id parameters a command runs, with
            // @UpdateTime added after the ids, so each command carries up to 2001 parameters.
            kmkIdList.ForEach(kmkId =>
            {
                if (inParamString.Length > 0)
                {
                    inParamString.Append(", ");
                }
                var paramName = string.Format("@KmkId{0}", ++paramNumber);
                inParamString.Append(paramName);
                cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkId));

                if (cmdParam.Count >= 2000)
                {
                    queryString = new StringBuilder();
                    queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());
                    cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", TableGateway.ToDBDateTime(dateNow)));

                    var database = new Database();
                    database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());

                    // list初期化
                    inParamString = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }
            });

            // Runs the final partial chunk, which again gets its own @UpdateTime parameter.
            if (inParamString.Length > 0)
            {
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());
                cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", TableGateway.ToDBDateTime(dateNow)));

                var database = new Database();
                database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            } 
            #endregion
        }

        // 伝票エラーメッセージ明細参照先科目補助節更新
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefConnectionKmkJournalErrorMessageEntry(EntryItemType type, List<int> kmkIdList)
        {
            StringBuilder queryString = null;

            StringBuilder queryStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // For Kmk both the sub-account and section columns are cleared; otherwise only the
            // sections are. Both variants select rows by the account columns, not by sub-account
            // or section.
            if (type == EntryItemType.Kmk)
            {
                queryStringBase.AppendFormat("UPDATE {0} SET  DrHojoId = NULL, CrHojoId = NULL, DrShoId = NULL, CrShoId = NULL ", "JournalErrorMessageEntry");
                queryStringBase.Append("WHERE DrKmkId IN({0}) OR CrKmkId IN({0});");
            }
            else
            {
                queryStringBase.AppendFormat("UPDATE {0} SET  DrShoId = NULL, CrShoId = NULL ", "JournalErrorMessageEntry");
                queryStringBase.Append("WHERE DrKmkId IN({0}) OR CrKmkId IN({0});");
            }

            // 伝票エラーメッセージエントリー参照先科目参照更新

            #region 伝票エラーメッセージエントリー参照先科目補助節更新

            StringBuilder inParamString = new StringBuilder();
            int paramNumber = 0;

            // All ids go into one command, with no 2000-parameter split. An empty list leaves
            // inParamString empty, and then nothing runs.
            kmkIdList.ForEach(kmkId =>
            {
                if (inParamString.Length > 0)
                {
                    inParamString.Append(", ");
                }
                var paramName = string.Format("@KmkId{0}", ++paramNumber);
                inParamString.Append(paramName);
                cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkId));
            });

            if (inParamString.Length > 0)
            {
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());

                var database = new Database();
                database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }

            #endregion
        }

        // 指定されたMgrIdに紐付く伝票エラーメッセージを削除する
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void DeleteMgrJournalErrorMessage(List<int> mgrIdList)
        {
            // Null or empty input returns without touching the database.
            if (mgrIdList == null || mgrIdList.Count == 0)
            {
                return;
            }

            StringBuilder queryString = null;
            StringBuilder queryString2 = null;

            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder queryStringBase2 = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
            List<IDbDataParameter> cmdParam2 = new List<IDbDataParameter>();

            queryStringBase.AppendFormat("DELETE FROM {0} ", "JournalErrorMessage");
            queryStringBase.Append("WHERE MgrId IN({0})");
            // The line delete finds its rows through a subquery on header MgrId, so it must run
            // before the header delete removes those headers.
            queryStringBase2.AppendFormat("DELETE FROM {0} WHERE JournalErrorMessageId IN ( SELECT Id FROM {1} ", "JournalErrorMessageEntry", "JournalErrorMessage");
            queryStringBase2.Append("WHERE MgrId IN({0}))");

            int paramNumber = 0;
            mgrIdList.ForEach(mgrId =>
            {
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }
                var paramName = string.Format("@MgrId{0}", ++paramNumber);
                inParamStringBase.Append(paramName);
                cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, mgrId));
                // Each command gets its own parameter objects, so a second list is filled with the
                // same names and values.
                cmdParam2.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, mgrId));

                // At 2000 ids, the lines and then the headers of that chunk are deleted and all
                // buffers reset; paramNumber keeps counting across chunks.
                if (cmdParam.Count >= 2000)
                {
                    queryString2 = new StringBuilder();
                    // 削除
                    queryString2.AppendFormat(queryStringBase2.ToString(), inParamStringBase.ToString());

                    Database database = new Database();
                    database.ExecuteCommand(queryString2.ToString(), cmdParam2.ToArray());

                    queryString = new StringBuilder();
                    // 削除
                    queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());

                    database = new Database();
                    database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());

                    // list初期化
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    cmdParam2 = new List<IDbDataParameter>();
                }
            });

            // エラーメッセージエントリーを削除
            if (inParamStringBase.Length > 0)
            {
                // Final partial chunk, deleted in the same order: lines before headers.
                queryString2 = new StringBuilder();
                // 削除
                queryString2.AppendFormat(queryStringBase2.ToString(), inParamStringBase.ToString());

                Database database = new Database();
                database.ExecuteCommand(queryString2.ToString(), cmdParam2.ToArray());

                queryString = new StringBuilder();
                // 削除
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());

                database = new Database();
                database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 勘定科目・補助科目・節に紐付いている伝票エラーメッセージの参照を更新する
        /// </summary>
        /// <param name="type">科目区分</param>
        /// <param name="kmkIdList">削除対象勘定科目の勘定科目IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefKmkJournalErrorMessage(EntryItemType type, List<int> kmkIdList)
        {
            // Header UpdateTime is touched first, because its subquery needs the line references
            // that the following call sets to NULL.
            this.UpdateRefKmkJournalErrorMessageHeader(type, kmkIdList);

            this.UpdateRefKmkJournalErrorMessageEntry(type, kmkIdList);
        }

        // 参照削除処理で参照がなくなったデータを削除する
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void DeleteNotRefKmkJournalErrorMessage()
        {
            // エラーメッセージ明細から科目オブジェクト存在しない行を削除
            this.DeleteNotRefKmkJournalErrorMessageEntry();

            // エラーメッセージ明細のないエラーメッセージヘッダーを削除
            this.DeleteNotExistsEntryJournalErrorMessageHeader();
        }

        // エラーメッセージ明細から科目オブジェクト存在しない行削除
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteNotRefKmkJournalErrorMessageEntry()
        {
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryString.AppendFormat("DELETE FROM {0} ", "JournalErrorMessageEntry");
            // Removes lines whose six reference columns are all NULL, for example after
            // UpdateRefKmkJournalErrorMessageEntry has cleared every reference. The parameter
            // array is empty.
            queryString.Append("WHERE DrKmkId IS NULL AND DrHojoId IS NULL AND DrShoId IS NULL AND CrKmkId IS NULL AND CrHojoId IS NULL AND CrShoId IS NULL");

            // 削除
            var database = new Database();
            database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
        }

        // エラーメッセージ明細のないエラーメッセージヘッダー削除
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteNotExistsEntryJournalErrorMessageHeader()
        {
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryString.AppendFormat("DELETE FROM {0} ", "JournalErrorMessage");
            // Deletes every header with no remaining line, including headers that never had one.
            // Running it after the line purge also removes headers emptied by that purge.
            queryString.AppendFormat("WHERE NOT EXISTS(SELECT JournalErrorMessageId FROM {0} WHERE JournalErrorMessageId = {1}.Id)", "JournalErrorMessageEntry", "JournalErrorMessage");

            // 削除
            var database = new Database();
            database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
        }
        #endregion DeleteRef

        #region SyncLog
        /// <summary>
        /// Records an update sync log covering all rows of both tables, using the same "&gt; 0"
        /// criteria as DeleteAllWrapper.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Entry)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_ModifyEntry()
        {
            var local = new LocalDatabase();

            // 修正
            local.WriteSyncLog("JournalErrorMessage", SyncCommandType.Update, "Id > 0");

            // 修正
            local.WriteSyncLog("JournalErrorMessageEntry", SyncCommandType.Update, "JournalErrorMessageId > 0");
        }
        #endregion

        /// <summary>
        /// Synchronizes the local cache for the header table, with the line table appended after
        /// any sub-tables the caller names.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.SyncCache)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            var local = new LocalDatabase();
            var gwSms = new JournalErrorMessageGateway();
            var gwStJournalList = new JournalErrorMessageEntryGateway();

            var al = new List<string>(subTableNames);
            // The line table is always added, so a call with no arguments still synchronizes
            // lines.
            al.Add(gwStJournalList.TableName);
            subTableNames = al.ToArray();

            return local.Synchronize(DataSyncType.EntryHeaderA, gwSms.TableName, subTableNames);
        }

        private StringBuilder CreateUpdateQuery(EntryItemType type, StringBuilder inParamString, StringBuilder queryStringBase)
        {
            var queryString = new StringBuilder();
            switch (type)
            {
                case EntryItemType.Kmk:
                    queryString.AppendFormat(queryStringBase.ToString(),
                        "DrKmkId", "DrHojoId", "DrShoId", inParamString.ToString());
                    queryString.AppendLine();
                    queryString.AppendFormat(queryStringBase.ToString(),
                        "CrKmkId", "CrHojoId", "CrShoId", inParamString.ToString());
                    break;
                case EntryItemType.Hojo:
                    queryString.AppendFormat(queryStringBase.ToString(),
                        "DrHojoId", inParamString.ToString());
                    queryString.AppendLine();
                    queryString.AppendFormat(queryStringBase.ToString(),
                        "CrHojoId", inParamString.ToString());
                    break;
                case EntryItemType.Cyu:
                    queryString.AppendFormat(queryStringBase.ToString(),
                        "DrHojoId", "DrShoId", inParamString.ToString());
                    queryString.AppendLine();
                    queryString.AppendFormat(queryStringBase.ToString(),
                        "CrHojoId", "CrShoId", inParamString.ToString());
                    break;
                case EntryItemType.Bu:
                    queryString.AppendFormat(queryStringBase.ToString(),
                        "DrShoId", inParamString.ToString());
                    queryString.AppendLine();
                    queryString.AppendFormat(queryStringBase.ToString(),
                        "CrShoId", inParamString.ToString());
                    break;
            }
            return queryString;
        }
    }
}
