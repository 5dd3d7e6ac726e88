/*
 * Reads and writes Rem header rows and their RemEntry lines, and after most writes records a sync
 * log entry through LocalDatabase. Queries are built in a StringBuilder that a WhereQueryBuilder
 * also appends to, can be read from the local cache, and can carry lock hints. SelectWrapper reads
 * headers, then MargeEntry attaches their lines in blocks of 100. Writes that cover both tables
 * copy the header Id into each line before BatchInsertEntry, and delete lines before the header.
 * UpdateRefKmkRem stamps the affected headers, nulls the matching id columns in lines, then
 * deletes lines whose six id columns are all null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 摘要ガイド設定データアクセスクラスです。
    /// </summary>
    /// <since>3.0.0</since>
    [ExceptionContext(DARem.Info, DARem.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DARem : ContextBoundObject
    {
        /// <summary>
        /// バッチインサートを行う際の分割数です。
        /// <para>300行ずつ処理する事で処理速度を高速化します。</para>
        /// </summary>
        /// <since>9.0.0</since>
        private const int BatchInsertBlockCount = 300;

        /// <summary>
        /// 同期ログ(摘要行)のフォーマットを表します。
        /// <para>formatメソッドの書式を指定してください</para>
        /// </summary>
        /// <since>6.0.0</since>
        private const string SyncLogEntryFormat = "RemId = {0}";

        /// <summary>
        /// 同期ログのフォーマットを表します。
        /// <para>formatメソッドの書式を指定してください</para>
        /// </summary>
        /// <since>6.0.0</since>
        private const string SyncLogFormat = "Id = {0}";

        #region 例外

        /// <summary>
        /// 摘要を表します。
        /// </summary>
        /// <since>2.8.3</since>
        internal const string Info = "摘要文";

        /// <summary>
        /// エラーコードを表します。
        /// </summary>
        /// <since>2.8.3</since>
        internal const string ErrCode = "DAREM";

        #endregion

        #region 摘要明細

        /// <summary>
        /// DataReaderからBERemEntryオブジェクトを生成します。
        /// </summary>
        /// <param name="reader">データ読み込み結果セット</param>
        /// <returns>BERemEntryオブジェクト</returns>
        /// <since>6.0.0</since>
        protected static BERemEntry CreateEntryFromReader(IDataReader reader)
        {
            // Builds one line from the current reader row by ordinal. The gateway's select phrase
            // must therefore return RemId and LineNumber first, then the EntryDr and EntryCr Kmk,
            // Hojo and Sho ids in exactly this order.
            var entry = new BERemEntry();

            // The ordinal advances after each read, so inserting or moving a column read here
            // shifts every column after it.
            int i = 0;
            entry.RemId = reader.GetInt32(i++);
            entry.LineNumber = reader.GetInt32(i++);
            // RemId and LineNumber are read with GetInt32. The six id columns go through
            // TableGateway.FromDBInt instead, which fits the NULLs that UpdateRefKmkRemEntry
            // writes into them.
            entry.EntryDrKmkId = TableGateway.FromDBInt(reader, i++);
            entry.EntryCrKmkId = TableGateway.FromDBInt(reader, i++);
            entry.EntryDrHojoId = TableGateway.FromDBInt(reader, i++);
            entry.EntryCrHojoId = TableGateway.FromDBInt(reader, i++);
            entry.EntryDrShoId = TableGateway.FromDBInt(reader, i++);
            entry.EntryCrShoId = TableGateway.FromDBInt(reader, i++);

            return entry;
        }

        /// <summary>
        /// WherePhraseを追加します。
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilder</param>
        /// <param name="beCondition">検索条件がセットされたビジネスエンティティ</param>
        /// <since>6.0.0</since>
        protected static void AppendWherePhraseForEntry(WhereQueryBuilder whereQuery, BERemCondition beCondition)
        {
            // A null condition adds no filter, so every line is returned.
            if (beCondition == null)
            {
                return;
            }

            // Lines can only be filtered by header id. The condition's IdOperator, Id and
            // IdCollection are applied to the RemId column, which is how MargeEntry fetches the
            // lines of many headers with the In operator.
            whereQuery.Append(beCondition.IdOperator,
                              "RemId",
                              beCondition.Id,
                              beCondition.IdCollection);
        }

        /// <summary>
        /// データソースから摘要行の情報を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件がセットされたビジネスエンティティ</param>
        /// <param name="withUpdlock">更新モードでロックを取得するか</param>
        /// <returns>摘要行を格納するBERemEntryオブジェクトの配列</returns>
        /// <since>6.0.0</since>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BERemEntry> SelectEntry(BERemCondition beCondition, bool withUpdlock)
        {
            var beList = new List<BERemEntry>();

            var gateway = new RemEntryGateway();

            StringBuilder where = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(where);

            // Each call builds its own gateway. When ByCache is set, its reader is swapped for
            // LocalDatabase so the query runs against the local cache. A null condition reads the
            // main source.
            if (beCondition != null && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }
            where.Append(gateway.SelectPhrase);
            // The SQL Server hint goes directly after the select phrase, ahead of the WHERE text.
            // The PostgreSQL hint goes after ORDER BY below, so moving either one changes where it
            // lands in the final SQL.
            if (withUpdlock)
            {
                where.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // whereQuery writes into the same builder as where. Its WHERE text must therefore be
            // appended after the select phrase and the first hint, and before ORDER BY; this order
            // has to stay.
            if (beCondition != null)
            {
                AppendWherePhraseForEntry(whereQuery, beCondition);
            }

            where.Append(" ORDER BY RemId ASC, LineNumber ASC");

            // The PostgreSQL hint is appended last, after the ORDER BY clause.
            if (withUpdlock)
            {
                where.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Rows are added in RemId then LineNumber order. The using block disposes the reader
            // even if mapping a row throws.
            using (IDataReader dr = gateway.ExecuteReader(where, whereQuery.Parameters))
            {
                while (dr.Read())
                {
                    beList.Add(CreateEntryFromReader(dr));
                }
            }

            return beList;
        }

        /// <summary>
        /// データソースから摘要行の情報を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件がセットされたビジネスエンティティ</param>
        /// <returns>摘要行を格納するBERemEntryオブジェクトの配列</returns>
        /// <since>6.0.0</since>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BERemEntry> SelectEntry(BERemCondition beCondition)
        {
            // Plain read without any lock hint.
            return this.SelectEntry(beCondition, false);
        }

        /// <summary>
        /// 摘要明細行を削除します。
        /// </summary>
        /// <param name="beDelete">削除対象</param>
        /// <returns>削除件数</returns>
        /// <since>6.0.0</since>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteEntry(BERemEntry beDelete)
        {
            // Deletes every line of beDelete.RemId in one call; the entity's other fields are not
            // used.
            int deleteCount = new RemEntryGateway().Delete(beDelete.RemId);
            // The sync log is written only when rows were deleted. It is keyed by header id in the
            // SyncLogEntryFormat form, for example RemId = 12.
            if (deleteCount > 0)
            {
                // 同期ログ書き込み処理
                LocalDatabase data = new LocalDatabase();
                data.WriteSyncLog("RemEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, beDelete.RemId));
            }
            return deleteCount;
        }

        /// <summary>
        /// 摘要明細行を削除します。
        /// </summary>
        /// <param name="id">摘要ID</param>
        /// <returns>削除件数</returns>
        /// <since>6.0.0</since>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteEntry(int id)
        {
            // Same as the entity overload but takes the id directly; when zero rows are deleted,
            // no sync log is written.
            int deleteCount = new RemEntryGateway().Delete(id);
            if (deleteCount > 0)
            {
                // 同期ログ書き込み処理
                LocalDatabase data = new LocalDatabase();
                data.WriteSyncLog("RemEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, id));
            }
            return deleteCount;
        }

        /// <summary>
        /// 摘要明細行をinsertします。
        /// <para>分割してInsertを行います。</para>
        /// </summary>
        /// <since>9.0.0</since>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchInsertEntry(List<BERemEntry> beInsertList)
        {
            // Builds multi-statement INSERT text with numbered parameters and sends one command
            // per full batch plus one for the rest. It returns the sum of the affected counts. An
            // empty list sends nothing and returns 0.
            var queryString = new StringBuilder();
            var cmdParams = new List<IDbDataParameter>();
            var gateway = new RemEntryGateway();
            int insertCount = 0;

            queryString = new StringBuilder();
            cmdParams = new List<IDbDataParameter>();
            int number = 0;
            // Rows per batch keep the parameter count near 2000, because each row adds one
            // parameter per column. With eight columns, 2000 / 8 = 250 rows, which is 2000
            // parameters per command. Integer division rounds down, so the total stays at or under
            // 2000.
            int batchInsertEntryMaxCount = 2000 / gateway.ColumnList.Length;

            // number gives each row a suffix so that names such as @RemId1 and @RemId2 do not
            // clash within one command. It restarts after each flush, because each batch is a
            // separate command.
            beInsertList.ForEach(beInsert =>
            {
                // 行ごとに一意な文字列を取得
                var parameterNumber = (++number).ToString();

                // SQL
                queryString.Append("INSERT INTO ");
                queryString.Append("RemEntry");
                queryString.Append(" (");
                foreach (var columnName in gateway.ColumnList)
                {
                    queryString.Append(columnName);
                    queryString.Append(", ");
                }
                // Removes the trailing ", " left by the column loop; the same trim follows the
                // placeholder loop.
                queryString.Remove(queryString.Length - 2, 2);
                queryString.Append(") VALUES (");
                foreach (var columnName in gateway.ColumnList)
                {
                    queryString.Append("@");
                    queryString.Append(columnName);
                    // Each placeholder is '@', the column name and the row suffix, matching the
                    // parameter names added below; a line break follows the suffix in the text.
                    queryString.AppendLine(parameterNumber);
                    queryString.Append(", ");
                }
                queryString.Remove(queryString.Length - 2, 2);
                queryString.Append(");");
                queryString.AppendLine();

                //パラメータ設定
                cmdParams.Add(DatabaseFactory.CreateParameter("@RemId" + parameterNumber, DbType.Int32, beInsert.RemId));
                // Parameters are named by hand in a fixed order, so they must stay in step with
                // gateway.ColumnList. The six id values pass through ToDBInt, the write-side
                // counterpart of the FromDBInt reads.
                cmdParams.Add(DatabaseFactory.CreateParameter("@LineNumber" + parameterNumber, DbType.Int32, beInsert.LineNumber));
                cmdParams.Add(DatabaseFactory.CreateParameter("@EntryDrKmkId" + parameterNumber, DbType.Int32, TableGateway.ToDBInt(beInsert.EntryDrKmkId)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@EntryCrKmkId" + parameterNumber, DbType.Int32, TableGateway.ToDBInt(beInsert.EntryCrKmkId)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@EntryDrHojoId" + parameterNumber, DbType.Int32, TableGateway.ToDBInt(beInsert.EntryDrHojoId)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@EntryCrHojoId" + parameterNumber, DbType.Int32, TableGateway.ToDBInt(beInsert.EntryCrHojoId)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@EntryDrShoId" + parameterNumber, DbType.Int32, TableGateway.ToDBInt(beInsert.EntryDrShoId)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@EntryCrShoId" + parameterNumber, DbType.Int32, TableGateway.ToDBInt(beInsert.EntryCrShoId)));

                //一定行数毎にSQLを実行します。
                if (number == batchInsertEntryMaxCount)
                {
                    // When a batch is full, its statements run and the builder and parameter list
                    // are reset, so the next batch starts again at suffix 1.
                    insertCount += gateway.ExecuteCommand(queryString, cmdParams);
                    queryString = new StringBuilder();
                    cmdParams.Clear();
                    number = 0;
                }
            });

            //まだSQLを実行していなければ、残りを実行します。
            if (queryString.Length > 0)
            {
                // Sends the partial last batch; for example, 600 rows at 250 per batch run as 250,
                // 250 and then 100 here. When the row count is an exact multiple, the builder is
                // empty and nothing more runs.
                insertCount += gateway.ExecuteCommand(queryString, cmdParams);
            }

            return insertCount;
        }

        #endregion

        #region ラッパーメソッド

        /// <summary>
        /// 摘要および明細をエンティティに格納します。
        /// </summary>
        /// <param name="beCondition">検索条件がセットされたビジネスエンティティ</param>
        /// <param name="withUpdlock">更新モードでロックを取得するか</param>
        /// <returns>摘要を格納するBERemオブジェクトの配列</returns>
        /// <since>6.0.0</since>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BERem> SelectWrapper(BERemCondition beCondition, bool withUpdlock)
        {
            // Headers are read first with the caller's filter and lock choice, then MargeEntry
            // fills each header's RemEntryList using the same lock and cache settings.
            var beRemList = Select(beCondition, withUpdlock);

            // A null condition reads lines from the main source, just as Select does for headers.
            var byCache = (beCondition != null && beCondition.ByCache);
            MargeEntry(beRemList, withUpdlock, byCache);

            return beRemList;
        }

        /// <summary>
        /// 摘要および明細をエンティティに格納します。
        /// </summary>
        /// <param name="beCondition">検索条件がセットされたビジネスエンティティ</param>
        /// <returns>摘要を格納するBERemオブジェクトの配列</returns>
        /// <since>6.0.0</since>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BERem> SelectWrapper(BERemCondition beCondition)
        {
            // Reads headers with their lines, without locking.
            return this.SelectWrapper(beCondition, false);
        }

        /// <summary>
        /// 摘要および明細を新規登録します。
        /// </summary>
        /// <param name="beInsert">新規登録対象</param>
        /// <returns>新規登録結果</returns>
        /// <since>6.0.0</since>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BERem InsertWrapper(BERem beInsert)
        {
            // 摘要行登録
            BERem beRem = Insert(beInsert);

            // 摘要明細IDを摘要IDで置換
            beRem.RemEntryList.ForEach(target => target.RemId = beRem.Id);

            // 摘要明細登録
            BatchInsertEntry(beRem.RemEntryList);

            // 同期ログ書き込み処理
            LocalDatabase data = new LocalDatabase();
            // The line sync log is keyed by the new header id, which exists only after Insert has
            // assigned it.
            data.WriteSyncLog("RemEntry", SyncCommandType.Insert, string.Format(SyncLogEntryFormat, beRem.Id));

            // Insert returns beInsert itself, so the caller's object comes back with its Id and
            // UpdateTime set and its lines carrying that Id.
            return beRem;
        }

        /// <summary>
        /// 摘要および明細を削除します。
        /// </summary>
        /// <param name="beDelete">削除対象</param>
        /// <returns>削除件数</returns>
        /// <since>6.0.0</since>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteWrapper(BERem beDelete)
        {
            // 摘要明細削除
            DeleteEntry(beDelete.Id);

            // 同期ログ書き込み処理
            LocalDatabase data = new LocalDatabase();
            // This line sync log is written whatever DeleteEntry removed, alongside any log
            // DeleteEntry wrote itself. Lines are removed before the header, and the returned
            // count covers only header rows.
            data.WriteSyncLog("RemEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, beDelete.Id));

            // 摘要削除
            return Delete(beDelete);
        }

        /// <summary>
        /// 摘要および明細を削除します。
        /// </summary>
        /// <param name="id">摘要ID</param>
        /// <returns>削除件数</returns>
        /// <since>6.0.0</since>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteWrapper(int id)
        {
            // 摘要明細削除
            DeleteEntry(id);

            // 同期ログ書き込み処理
            LocalDatabase data = new LocalDatabase();
            // Same order as the entity overload: lines first, then a sync log, then the header
            // row, whose delete count is returned.
            data.WriteSyncLog("RemEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, id));

            // 摘要削除
            return Delete(id);
        }

        /// <summary>
        /// 摘要および明細を削除します。
        /// </summary>
        /// <returns>削除件数</returns>
        /// <since>4.0.0</since>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteAllWrapper()
        {
            // 摘要明細削除
            new RemEntryGateway().Delete();

            // 同期ログ書き込み処理
            LocalDatabase data = new LocalDatabase();
            // Logs the delete of all rows as one condition string built from the column constant,
            // in the form RemId > 0, rather than one entry per header.
            data.WriteSyncLog("RemEntry", SyncCommandType.Delete, RemEntryGateway.RemIdColumn + " > 0");

            // 摘要削除
            int deleteCount = new RemGateway().DeleteAll();

            // 同期ログ書き込み処理
            data.WriteSyncLog("Rem", SyncCommandType.Delete, RemGateway.IdColumn + " > 0");

            // Only the header delete count is returned; the line count from
            // RemEntryGateway.Delete() is not kept.
            return deleteCount;
        }

        /// <summary>
        /// 摘要および明細を更新します。
        /// </summary>
        /// <param name="beUpdate">更新対象</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新結果</returns>
        /// <since>6.0.0</since>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BERem UpdateWrapper(BERem beUpdate, out int updatedCount)
        {
            // 摘要行更新
            BERem beRem = Update(beUpdate, out updatedCount);

            // 摘要明細削除
            DeleteEntry(beRem.Id);

            // 同期ログ書き込み処理
            LocalDatabase data = new LocalDatabase();
            // Lines are replaced, not compared: after the header update, all stored lines of the
            // header are deleted and the entity's current RemEntryList is inserted again, so a
            // line missing from the list disappears.
            data.WriteSyncLog("RemEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, beUpdate.Id));

            // 摘要明細IDを摘要IDで置換
            beRem.RemEntryList.ForEach(beRemEntry => beRemEntry.RemId = beRem.Id);

            // 摘要明細登録
            BatchInsertEntry(beRem.RemEntryList);

            // 同期ログ書き込み処理
            data.WriteSyncLog("RemEntry", SyncCommandType.Update, string.Format(SyncLogEntryFormat, beUpdate.Id));

            // updatedCount reports only the header update; no line counts are returned.
            return beRem;
        }

        /// <summary>
        /// 摘要および明細をinsertします。
        /// </summary>
        /// <param name="beInsertList">摘要エンティティリスト</param>
        /// <returns>摘要エンティティリスト</returns>
        /// <since>2.7.0</since>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BERem> BatchInsertWrapper(List<BERem> beInsertList)
        {
            // Null or empty input returns a new empty list before any id is reserved.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BERem>();
            }

            var queryString = new StringBuilder();
            var cmdParams = new List<IDbDataParameter>();
            var gateway = new RemGateway();
            var insertEntryList = new List<BERemEntry>();
            // Reserves ids for the whole list in one call. The result is used as the first id and
            // incremented once per header, so three headers with a first id of 101 get 101, 102
            // and 103.
            int id = new DAIdGenerator().New("Rem", beInsertList.Count);
            // All headers inserted by this call share this one UpdateTime.
            var now = DateTime.Now;
            int insertCount = 0;
            int number = 0;
            var criterias = new List<string>();
            var entryCriterias = new List<string>();

            // Header INSERTs are built the same way as in BatchInsertEntry but are flushed every
            // BatchInsertBlockCount rows. At six parameters per header, 300 headers make 1800
            // parameters per command.
            beInsertList.ForEach(beInsert =>
            {
                //行ごとに一意な文字列を取得
                var parameterNumber = (++number).ToString();

                //SQL
                queryString.Append("INSERT INTO ");
                queryString.Append("Rem");
                queryString.Append(" (");
                foreach (var columnName in gateway.ColumnList)
                {
                    queryString.Append(columnName);
                    queryString.Append(", ");
                }
                queryString.Remove(queryString.Length - 2, 2);
                queryString.Append(") VALUES (");
                foreach (var columnName in gateway.ColumnList)
                {
                    queryString.Append("@");
                    queryString.Append(columnName);
                    queryString.AppendLine(parameterNumber);
                    queryString.Append(", ");
                }
                queryString.Remove(queryString.Length - 2, 2);
                queryString.Append(");");
                queryString.AppendLine();

                //行IDを発行
                beInsert.Id = id++;
                // The shared time is written onto the entity, so callers get it back in the
                // returned list.
                beInsert.UpdateTime = now;

                // 摘要明細IDを摘要IDで置換
                beInsert.RemEntryList.ForEach(target => target.RemId = beInsert.Id);
                // Each header's lines take its new id and are collected, so they can all be
                // inserted in one BatchInsertEntry call after every header.
                insertEntryList.AddRange(beInsert.RemEntryList);

                #region パラメータ設定

                // Code is sent as fixed-length text of size 10, and DisplayMode as Int16 1 or 0,
                // the encoding CreateFromReader reverses by testing for non-zero.
                cmdParams.Add(DatabaseFactory.CreateParameter("@Id" + parameterNumber, DbType.Int32, beInsert.Id));
                cmdParams.Add(DatabaseFactory.CreateParameter("@Code" + parameterNumber, DbType.StringFixedLength, 10, beInsert.Code));
                cmdParams.Add(DatabaseFactory.CreateParameter("@Kana" + parameterNumber, DbType.String, 5, TableGateway.ToDBString(beInsert.Kana)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@Name" + parameterNumber, DbType.String, 256, beInsert.Name));
                cmdParams.Add(DatabaseFactory.CreateParameter("@DisplayMode" + parameterNumber, DbType.Int16, beInsert.DisplayMode ? (Int16)1 : (Int16)0));
                cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime" + parameterNumber, DbType.DateTime, TableGateway.ToDBDateTime(beInsert.UpdateTime)));

                #endregion

                //300行毎にSQLを実行します。
                if (number == BatchInsertBlockCount)
                {
                    // After a flush, number returns to 0 so the next header starts a fresh command
                    // at suffix 1.
                    insertCount += gateway.ExecuteCommand(queryString, cmdParams);
                    queryString = new StringBuilder();
                    cmdParams.Clear();
                    number = 0;
                }

                // Sync criteria are collected for every header, whether or not its batch has been
                // sent yet. They are written only after all SQL has run.
                criterias.Add(string.Format(SyncLogFormat, beInsert.Id));
                entryCriterias.Add(string.Format(SyncLogEntryFormat, beInsert.Id));
            });

            //まだSQLを実行していなければ、残りを実行します。
            if (queryString.Length > 0)
            {
                // Sends the remaining headers; for example, 650 headers run as 300, 300 and then
                // 50 here.
                insertCount += gateway.ExecuteCommand(queryString, cmdParams);
            }

            // Lines are inserted only after all header statements have run, using the RemIds
            // assigned above; the returned count decides, together with insertCount, whether logs
            // are written.
            int entryCount = BatchInsertEntry(insertEntryList);

            // 同期ログ書き込み処理
            if (insertCount > 0 || entryCount > 0)
            {
                // The logs are skipped only when neither table reported an insert. Otherwise each
                // header gets one Id = n criterion for Rem and one RemId = n criterion for
                // RemEntry.
                LocalDatabase data = new LocalDatabase();
                data.WriteSyncLog("Rem", SyncCommandType.Insert, criterias);
                data.WriteSyncLog("RemEntry", SyncCommandType.Insert, entryCriterias);
            }

            // Returns the caller's own list, now filled with ids, UpdateTime and line RemIds.
            return beInsertList;
        }

        /// <summary>
        /// 摘要明細を取得し、エンティティに格納します。
        /// </summary>
        /// <param name="beRemList">摘要エンティティリスト</param>
        /// <param name="withUpdlock">更新モードでロックを取得するか</param>
        /// <param name="byCache">キャシュから取得するか</param>
        /// <since>9.0.0</since>
        protected virtual void MargeEntry(List<BERem> beRemList, bool withUpdlock, bool byCache)
        {
            // パフォーマンス向上のため、摘要を100単位に分割し、明細情報を取得します。
            const int maxParameterCount = 100;
            // Splits headers into blocks of at most maxParameterCount, so each IN list holds at
            // most 100 ids. For example, 250 headers give blocks of 100, 100 and 50, which means
            // three SelectEntry calls.
            var blockCollection = new List<List<BERem>>();
            var block = new List<BERem>();
            // The first block is added before the loop, so an empty input leaves one empty block,
            // which the fetch loop skips without querying.
            blockCollection.Add(block);
            beRemList.ForEach(target =>
            {
                // A new block starts only when the current one is full and another header arrives,
                // so no empty trailing block is created.
                if (block.Count == maxParameterCount)
                {
                    block = new List<BERem>();
                    blockCollection.Add(block);
                }
                block.Add(target);
            });

            // 明細取得処理
            blockCollection.ForEach(targetBlock =>
            {
                // Only the empty first block of an empty input reaches this return.
                if (targetBlock.Count == 0)
                {
                    return;
                }

                // Each block gets a fresh condition whose only filter is RemId IN the block's ids,
                // plus the caller's cache choice.
                var beCondition = new BERemCondition();
                beCondition.IdOperator = WhereQueryOperator.In;
                beCondition.ByCache = byCache;

                targetBlock.ForEach(target => beCondition.IdCollection.Add(target.Id));
                var entryList = SelectEntry(beCondition, withUpdlock);
                // Groups the fetched lines by RemId. SelectEntry orders by RemId then LineNumber,
                // so each group keeps line order.
                var remLookup = entryList.ToLookup(target => target.RemId);

                // Headers with no lines are left unchanged. Matching lines are appended to
                // RemEntryList rather than replacing what is already there.
                targetBlock.ForEach(target =>
                    {
                        if (remLookup.Contains(target.Id))
                        {
                            target.RemEntryList.AddRange(remLookup[target.Id]);
                        }
                    });
            });
        }

        #endregion

        #region 参照削除/更新

        /// <summary>
        /// 指定された勘定科目が参照されている摘要一覧を取得する(摘要明細含む)
        /// </summary>
        /// <param name="entryItemType">取得勘定科目条件</param>
        /// <param name="kmkIdList">勘定科目IDリスト</param>
        /// <returns>摘要リスト</returns>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        private List<BERem> SelectContainMasterEntities(EntryItemType entryItemType, List<int> kmkIdList)
        {
            // 検索条件
            string paramFormat;
            // Finds headers that have a line referencing any given id on either side, then loads
            // their lines. A null or empty id list returns an empty list without querying.
            var remList = new List<BERem>();

            if (kmkIdList == null || kmkIdList.Count == 0)
            {
                return remList;
            }

            // SQLインスタンス
            var gateway = new RemGateway();

            // クエリ作成
            StringBuilder where = new StringBuilder();
            where.Append(gateway.SelectPhrase);
            where.Append(" WHERE Id IN ");
            where.AppendFormat("(SELECT RemId FROM {0}", "RemEntry");

            // Each case picks the column pair and a parameter prefix. The {0} placeholders are
            // filled per chunk below with the generated parameter names.
            switch (entryItemType)
            {
                case EntryItemType.Kmk:
                    where.Append(" WHERE EntryDrKmkId IN ({0}) OR EntryCrKmkId IN ({0})");
                    paramFormat = "@KmkId{0}";
                    break;
                // Hojo and Cyu both match on the sub-account columns.
                case EntryItemType.Hojo:
                case EntryItemType.Cyu:
                    where.Append(" WHERE EntryDrHojoId IN ({0}) OR EntryCrHojoId IN ({0})");
                    paramFormat = "@HojoId{0}";
                    break;
                case EntryItemType.Sho:
                    where.Append(" WHERE EntryDrShoId IN ({0}) OR EntryCrShoId IN ({0})");
                    paramFormat = "@ShoId{0}";
                    break;
                default:
                    // Any other type throws before any SQL runs.
                    throw new TormetoArgumentException("想定外のentryItemTypeです。");
            }
            where.Append(")");

            where.Append(" ORDER BY Code DESC");

            // Ids are sent in chunks of at most 2000, one query per chunk, and headers from all
            // chunks are appended in turn. ORDER BY Code DESC therefore holds only within each
            // chunk.
            foreach (var kmkIdParts in DATool.SplitParameters(kmkIdList, 2000))
            {
                // Numbering restarts for each chunk, since each chunk is its own command; for Kmk
                // with ids 7 and 9 the list becomes @KmkId0, @KmkId1.
                int parameterNumber = 0;
                var inparameter = new StringBuilder();
                var cmdParam = new List<IDbDataParameter>();
                kmkIdParts.ForEach(kmkId =>
                                   {

                                       if (inparameter.Length > 0)
                                       {
                                           inparameter.Append(", ");
                                       }
                                       // The prefix from the switch plus the running number forms
                                       // each name, and the same name is used both in the list
                                       // text and in the parameter.
                                       var parameterName = string.Format(paramFormat, parameterNumber.ToString());
                                       inparameter.Append(parameterName);
                                       cmdParam.Add(DatabaseFactory.CreateParameter(parameterName, DbType.Int32, kmkId));
                                       parameterNumber++;
                                   });

                var sql = new StringBuilder();
                // The built query is used as a format string, so both {0} placeholders receive the
                // same list and the ids match either the Dr or the Cr column.
                sql.AppendFormat(where.ToString(), inparameter.ToString());
                using (IDataReader dr = gateway.ExecuteReader(sql, cmdParam))
                {
                    while (dr.Read())
                    {
                        remList.Add(CreateFromReader(dr));
                    }
                }
            }

            // Lines are loaded without a lock and from the main source, whatever the caller's
            // context.
            MargeEntry(remList, false, false);

            return remList;
        }

        /// <summary>
        /// 指定した勘定科目が参照されているかを検索する
        /// </summary>
        /// <param name="entryItemType">取得勘定科目条件</param>
        /// <param name="id">勘定科目ＩＤ</param>
        /// <returns>参照件数</returns>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectContainMasterCount(EntryItemType entryItemType, int id)
        {
            // SQLインスタンス
            var gateway = new RemEntryGateway();

            // クエリ作成
            StringBuilder query = new StringBuilder();
            // Counts RemEntry rows, not distinct headers, where either side's column equals id. A
            // line that references the id on both sides counts once.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.AppendFormat("SELECT COUNT(RemId) FROM {0}", RemEntryGateway.TableName);

            // The Dr and Cr columns get separate parameters with the same value, so each parameter
            // name appears once in the SQL.
            switch (entryItemType)
            {
                case EntryItemType.Kmk: // 勘定科目
                    query.Append(" WHERE (EntryDrKmkId = @EntryDrKmkId) OR (EntryCrKmkId = @EntryCrKmkId)");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@EntryDrKmkId", DbType.Int32, id));
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@EntryCrKmkId", DbType.Int32, id));
                    break;

                case EntryItemType.Hojo: // 補助科目
                case EntryItemType.Cyu: // 補助科目
                    query.Append(" WHERE (EntryDrHojoId = @EntryDrHojoId) OR (EntryCrHojoId = @EntryCrHojoId)");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@EntryDrHojoId", DbType.Int32, id));
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@EntryCrHojoId", DbType.Int32, id));
                    break;

                case EntryItemType.Sho: // 部門
                    query.Append(" WHERE (EntryDrShoId = @EntryDrShoId) OR (EntryCrShoId = @EntryCrShoId)");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@EntryDrShoId", DbType.Int32, id));
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@EntryCrShoId", DbType.Int32, id));
                    break;

                default:
                    throw new TormetoArgumentException("想定外のentryItemTypeです。");
            }

            // The ExecuteScalar result is cast directly to int.
            return (int)gateway.ExecuteScalar(query, whereQuery.Parameters);
        }

        /// <summary>
        /// 指定した勘定科目を参照する 摘要明細行を更新
        /// </summary>
        /// <param name="entryItemType">取得勘定科目条件</param>
        /// <param name="kmkIdList">勘定科目ＩＤリスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        private void UpdateRefKmkRemEntry(EntryItemType entryItemType, List<int> kmkIdList)
        {
            // クエリ作成
            StringBuilder queryBase = new StringBuilder();
            // The SET templates differ by type: Kmk takes three columns and the list, Cyu two
            // columns and the list, Hojo and Sho one column and the list. CreateUpdateQuery
            // supplies the matching arguments.
            queryBase.AppendFormat("UPDATE RemEntry SET ");
            // Clearing a Kmk reference also clears the Hojo and Sho ids on the same side. Cyu
            // clears Hojo and Sho, and Hojo or Sho clear only their own column.
            switch (entryItemType)
            {
                case EntryItemType.Kmk:
                    queryBase.Append("{0} = NULL, {1} = NULL, {2} = NULL WHERE {0} IN({3});");
                    break;
                case EntryItemType.Cyu:
                    queryBase.Append("{0} = NULL,{1} = NULL WHERE {0} IN({2});");
                    break;
                case EntryItemType.Hojo:
                case EntryItemType.Sho:
                    queryBase.Append("{0} = NULL WHERE {0} IN({1});");
                    break;
                default:
                    throw new TormetoArgumentException("想定外のentryItemTypeです。");
            }

            var cmdParam = new List<IDbDataParameter>();
            // Ids go in chunks of 2000, and each chunk runs as one command holding both the Dr and
            // the Cr UPDATE.
            foreach (var kmkIdParts in DATool.SplitParameters(kmkIdList, 2000))
            {
                // A fresh parameter list per chunk lets the names @KmkId0, @KmkId1 and so on
                // repeat across commands.
                cmdParam = new List<IDbDataParameter>();
                int parameterNumber = 0;
                var inParameter = new StringBuilder();
                kmkIdParts.ForEach(kmkId =>
                                   {
                                       // 勘定科目のIN句文字列
                                       if (inParameter.Length > 0)
                                       {
                                           inParameter.Append(", ");
                                       }

                                       // Every entry type uses the @KmkId prefix here; the names
                                       // only have to match the list text.
                                       string parameterName = "@KmkId" + parameterNumber.ToString();
                                       inParameter.Append(parameterName);

                                       // 勘定科目のパラメータを作成
                                       cmdParam.Add(DatabaseFactory.CreateParameter(parameterName, DbType.Int32, kmkId));
                                       parameterNumber++;
                                   });

                var query = CreateUpdateQuery(entryItemType, inParameter, queryBase);

                // The command runs through a new Database instance; this method writes no sync log
                // itself, and UpdateRefKmkRem writes the logs afterwards.
                Database dbAccess = new Database();
                dbAccess.ExecuteCommand(query.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// クエリを作成します
        /// </summary>
        /// <param name="entryItemType">取得勘定科目条件</param>
        /// <param name="inParam">パラメータ文字列</param>
        /// <param name="queryBase">クエリ文字列</param>
        /// <returns>作成したクエリ</returns>
        private StringBuilder CreateUpdateQuery(EntryItemType entryItemType, StringBuilder inParam, StringBuilder queryBase)
        {
            //　クエリ作成
            StringBuilder query = new StringBuilder();

            // Fills the template twice, first with Dr columns and then with Cr columns, so each
            // side is cleared only where its own first column matches. For Sho: UPDATE RemEntry
            // SET EntryDrShoId = NULL WHERE EntryDrShoId IN(@KmkId0); then the same for
            // EntryCrShoId.
            switch (entryItemType)
            {
                // 勘定科目
                case EntryItemType.Kmk:
                    // For Kmk the first column is the one matched, and the other two are cleared
                    // with it, so a line whose Dr Kmk id matches also loses its Dr Hojo and Sho
                    // ids.
                    query.AppendFormat(queryBase.ToString(),
                                       "EntryDrKmkId",
                                       "EntryDrHojoId",
                                       "EntryDrShoId",
                                       inParam.ToString());
                    query.AppendLine();

                    query.AppendFormat(queryBase.ToString(),
                                       "EntryCrKmkId",
                                       "EntryCrHojoId",
                                       "EntryCrShoId",
                                       inParam.ToString());
                    break;

                // 補助科目
                case EntryItemType.Hojo:
                    // Hojo matches and clears only the Hojo column of each side.
                    query.AppendFormat(queryBase.ToString(),
                        "EntryDrHojoId",
                        inParam.ToString());
                    query.AppendLine();

                    query.AppendFormat(queryBase.ToString(),
                        "EntryCrHojoId",
                        inParam.ToString());
                    break;

                // 補助科目・表示科目
                case EntryItemType.Cyu:
                    // Cyu matches on the Hojo column and clears the Sho column of the same side as
                    // well.
                    query.AppendFormat(queryBase.ToString(),
                                       "EntryDrHojoId",
                                       "EntryDrShoId",
                                       inParam.ToString());
                    query.AppendLine();

                    query.AppendFormat(queryBase.ToString(),
                                       "EntryCrHojoId",
                                       "EntryCrShoId",
                                       inParam.ToString());
                    break;

                // 部門
                case EntryItemType.Sho:
                    // Sho matches and clears only the Sho column of each side.
                    query.AppendFormat(queryBase.ToString(),
                                       "EntryDrShoId",
                                       inParam.ToString());
                    query.AppendLine();

                    query.AppendFormat(queryBase.ToString(),
                                       "EntryCrShoId",
                                       inParam.ToString());
                    break;

                default:
                    throw new TormetoArgumentException("想定外のentryItemTypeです。");
            }
            // The result holds two statements separated by a line break and is sent as one
            // command.
            return query;
        }

        /// <summary>
        /// 指定した勘定科目を参照する 摘要ヘッダ行を更新
        /// </summary>
        /// <param name="entryItemType">取得勘定科目条件</param>
        /// <param name="kmkIdList">勘定科目ＩＤリスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        private void UpdateRefKmkRemHeader(EntryItemType entryItemType, List<int> kmkIdList)
        {
            //更新日時を取得
            var updateEntryTime = DateTime.Now;

            // クエリ作成
            StringBuilder query = new StringBuilder();
            // Stamps UpdateTime on each header with a line that references the ids. The subquery
            // reads RemEntry, so this must run before UpdateRefKmkRemEntry nulls those columns, or
            // it would match nothing.
            query.AppendFormat("UPDATE Rem SET UpdateTime = @UpdateTime");
            query.Append(" WHERE Id IN(");
            query.AppendFormat("SELECT DISTINCT RemId FROM RemEntry");
            switch (entryItemType)
            {
                case EntryItemType.Kmk:
                    query.Append(" WHERE EntryDrKmkId IN ({0}) OR EntryCrKmkId IN ({0})");
                    break;
                case EntryItemType.Hojo:
                case EntryItemType.Cyu:
                    query.Append(" WHERE EntryDrHojoId IN ({0}) OR EntryCrHojoId IN ({0})");
                    break;
                case EntryItemType.Sho:
                    query.Append(" WHERE EntryDrShoId IN ({0}) OR EntryCrShoId IN ({0})");
                    break;
                default:
                    throw new TormetoArgumentException("想定外のentryItemTypeです。");
            }
            query.Append(")");

            // Chunks hold 1999 ids because @UpdateTime takes one slot, so each command carries
            // 1999 + 1 = 2000 parameters. All chunks reuse the same timestamp.
            foreach (var kmkIdParts in DATool.SplitParameters(kmkIdList, 1999))
            {
                int parameterNumber = 0;
                var inparameter = new StringBuilder();
                var cmdParam = new List<IDbDataParameter>();

                //更新日時を入れる
                cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateEntryTime)));
                kmkIdParts.ForEach(kmkId =>
                                   {
                                       if (inparameter.Length > 0)
                                       {
                                           inparameter.Append(", ");
                                       }
                                       var parameterName = "@KmkId" + parameterNumber.ToString();
                                       inparameter.Append(parameterName);
                                       cmdParam.Add(DatabaseFactory.CreateParameter(parameterName, DbType.Int32, kmkId));
                                       parameterNumber++;
                                   });

                var sql = new StringBuilder();
                // Both {0} placeholders receive the same list, matching either the Dr or the Cr
                // column.
                sql.AppendFormat(query.ToString(), inparameter.ToString());

                Database dbAccess = new Database();
                dbAccess.ExecuteCommand(sql.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 指定した勘定科目を参照している作成データを更新する
        /// </summary>
        /// <param name="entryItemType">取得勘定科目条件</param>
        /// <param name="kmkIdList">勘定科目ＩＤリスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual void UpdateRefKmkRem(EntryItemType entryItemType, List<int> kmkIdList)
        {
            // 摘要を検索
            var remList = SelectContainMasterEntities(entryItemType, kmkIdList);
            // Affected headers are read before any column is cleared. If none are found, nothing
            // is updated, logged or deleted.
            if (remList.Count <= 0)
            {
                return;
            }

            // ヘッダ行を更新
            UpdateRefKmkRemHeader(entryItemType, kmkIdList);

            // 明細行を更新
            UpdateRefKmkRemEntry(entryItemType, kmkIdList);

            // 更新日時を更新し直してるため同期ログを作成しなおします
            var remCriterias = new List<string>();
            // The criteria use the header ids read before the update, because after the clearing
            // the lines may no longer show which headers were touched.
            var entryCriterias = new List<string>();

            remList.ForEach(rem =>
            {
                remCriterias.Add(string.Format(SyncLogFormat, rem.Id));
                entryCriterias.Add(string.Format(SyncLogEntryFormat, rem.Id));
            });

            // 同期ログ書き込み処理
            var db = new LocalDatabase();
            // One Update entry per header is written for Rem and for RemEntry.
            db.WriteSyncLog("Rem", SyncCommandType.Update, remCriterias);
            db.WriteSyncLog("RemEntry", SyncCommandType.Update, entryCriterias);

            // 紐付きのない摘要明細行を削除
            DeleteNotRefKmkRemEntry();
        }

        /// <summary>
        /// 摘要明細の指定キーが更新されていない行を削除
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        private void DeleteNotRefKmkRemEntry()
        {
            // Deletes every line whose six id columns are all NULL. That covers lines emptied by
            // UpdateRefKmkRemEntry and any line already in that state; the method takes no input.
            StringBuilder where = new StringBuilder();
            var parameters = new List<IDbDataParameter>();

            where.AppendFormat("DELETE FROM {0}", "RemEntry");
            where.Append(" WHERE ");
            var condition = RemEntryGateway.EntryDrKmkIdColumn + " IS NULL AND "
                            + RemEntryGateway.EntryCrKmkIdColumn + " IS NULL AND "
                            + RemEntryGateway.EntryDrHojoIdColumn + " IS NULL AND "
                            + RemEntryGateway.EntryCrHojoIdColumn + " IS NULL AND "
                            + RemEntryGateway.EntryDrShoIdColumn + " IS NULL AND "
                            + RemEntryGateway.EntryCrShoIdColumn + " IS NULL";
            where.Append(condition);

            // The parameter list is empty, because the condition holds no values.
            var deleteCount = new Database().ExecuteCommand(where.ToString(), parameters.ToArray());
            if (deleteCount > 0)
            {
                // 同期ログ書き込み処理
                var db = new LocalDatabase();
                // On any deletion, the same condition text is logged as the criterion instead of
                // keys for each line.
                db.WriteSyncLog("RemEntry", SyncCommandType.Delete, condition);
            }
        }

        #endregion

        #region オフライン処理

        /// <summary>
        /// 同期処理を行い、キャッシュを最新状態にします。
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        /// <since>6.0.0</since>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.NotSupported)]
        public virtual int SyncCache()
        {
            var localDatabase = new LocalDatabase();
            var gateway = new RemGateway();
            var subGateway = new RemEntryGateway();

            // Synchronizes the cache for the Rem table with RemEntry passed as its sub table, and
            // returns the count that LocalDatabase reports.
            int count = localDatabase.Synchronize(DataSyncType.Cache, gateway.TableName, RemEntryGateway.TableName);

            return count;
        }

        /// <summary>
        /// 摘要の送信用同期ログを格納します。
        /// </summary>
        /// <since>6.0.0</since>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual void WriteSyncLog()
        {
            // 同期ログ書き込み処理
            LocalDatabase data = new LocalDatabase();
            // Queues insert logs covering all rows of both tables through > 0 conditions, lines
            // first and then headers.
            data.WriteSyncLog("RemEntry", SyncCommandType.Insert, RemEntryGateway.RemIdColumn + " > 0");
            data.WriteSyncLog("Rem", SyncCommandType.Insert, RemGateway.IdColumn + " > 0");
        }

        #endregion
        public DARem(){}

        #region 摘要
        
        /// <summary>
        /// DataReaderからBERemオブジェクトを生成します。
        /// </summary>
        /// <param name="reader">データ読み込み結果セット</param>
        /// <returns>BERemオブジェクト</returns>
        /// <since>2.7.0</since>
        protected static BERem CreateFromReader(IDataReader reader)
        {
            // Maps a header row by ordinal as Id, Code, Kana, Name, DisplayMode and UpdateTime, so
            // RemGateway's select phrase must keep that column order.
            var be = new BERem();

            int i = 0;
            be.Id = reader.GetInt32(i++);
            be.Code = TableGateway.FromDBString(reader, i++);
            be.Kana = TableGateway.FromDBString(reader, i++);
            be.Name = TableGateway.FromDBString(reader, i++);
            // DisplayMode is stored as Int16, and any non-zero value reads as true, matching the 1
            // or 0 that Insert and Update write.
            be.DisplayMode = reader.GetInt16(i++) != 0;
            be.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

            return be;
        }

        /// <summary>
        /// WherePhraseを追加します。
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilder</param>
        /// <param name="beCondition">検索条件がセットされたビジネスエンティティ</param>
        /// <since>2.7.0</since>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BERemCondition beCondition)
        {
            // A null condition adds no filter.
            if (beCondition == null)
            {
                return;
            }

            // Adds the Id, Code, Kana, Name and DisplayMode filters in that order, each from its
            // operator, value and collection, through the builder that writes into the caller's
            // query.
            whereQuery.Append(beCondition.IdOperator,
                              "Id",
                              beCondition.Id,
                              beCondition.IdCollection);
            whereQuery.AppendString(beCondition.CodeOperator,
                              "Code", beCondition.Code,
                              beCondition.CodeCollection,
                              4, false);
            whereQuery.AppendString(beCondition.KanaOperator,
                              "Kana",
                              beCondition.Kana,
                              beCondition.KanaCollection, true,
                              5);
            whereQuery.AppendString(beCondition.NameOperator,
                              "Name",
                              beCondition.Name,
                              beCondition.NameCollection, 256);
            whereQuery.Append(beCondition.DisplayModeOperator,
                              "DisplayMode",
                              beCondition.DisplayMode,
                              beCondition.DisplayModeCollection);
        }

        /// <summary>
        /// データソースから摘要情報を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件がセットされたビジネスエンティティ</param>
        /// <param name="withUpdlock">更新モードでロックを取得するか</param>
        /// <returns>摘要を格納するBERemオブジェクトの配列</returns>
        /// <since>2.7.0</since>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BERem> Select(BERemCondition beCondition, bool withUpdlock)
        {
            // Reads headers with an optional cache source, lock hints and an ORDER BY chosen from
            // the condition, in the same append order as SelectEntry.
            var be = new List<BERem>();

            var gateway = new RemGateway();

            StringBuilder where = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(where);

            // ByCache sends the read to LocalDatabase; a null condition reads the main source.
            if (beCondition != null && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }
            where.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                where.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            var sortList = new List<string>();

            // A null condition sorts by Code. An OrderBy value other than Code or Kana leaves
            // sortList empty, and no ORDER BY is added.
            var orderBy = (beCondition != null) ? beCondition.OrderBy : BERemCondition.OrderByType.Code;

            switch (orderBy)
            {
                case BERemCondition.OrderByType.Code:
                    sortList.AddRange(new[] { RemGateway.CodeColumn });
                    break;
                case BERemCondition.OrderByType.Kana:
                    sortList.AddRange(new[] { RemGateway.KanaColumn });
                    break;
            }

            if (sortList.Count > 0)
            {
                // OrderByDirection true means ascending, which is also the default when there is
                // no condition.
                bool asc = (beCondition != null) ? beCondition.OrderByDirection : true;
                StringBuilder orderby = new StringBuilder();
                orderby.Append(" ORDER BY ");
                // The cache flag goes to GetOrderbyColumn with the direction, so the sort
                // expression can depend on which source is read.
                var byCache = (beCondition != null) && beCondition.ByCache;
                orderby.Append(string.Join(", ", sortList.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc, byCache)).ToArray()));
                where.Append(orderby.ToString());
            }

            // As in SelectEntry, the PostgreSQL hint comes after ORDER BY.
            if (withUpdlock)
            {
                where.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Rows are mapped one at a time by CreateFromReader, and the reader is disposed when
            // the block ends.
            using (IDataReader dr = gateway.ExecuteReader(where, whereQuery.Parameters))
            {
                while (dr.Read())
                {
                    be.Add(CreateFromReader(dr));
                }
            }

            return be;
        }

        /// <summary>
        /// データソースから摘要情報を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件がセットされたビジネスエンティティ</param>
        /// <returns>摘要を格納するBERemオブジェクトの配列</returns>
        /// <since>2.7.0</since>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BERem> Select(BERemCondition beCondition)
        {
            // Unlocked read.
            return this.Select(beCondition, false);
        }

        /// <summary>
        /// 摘要を格納するBERemオブジェクトの総件数を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件がセットされたビジネスエンティティ</param>
        /// <returns>BERemオブジェクトの総件数</returns>
        /// <since>2.7.0</since>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(BERemCondition beCondition)
        {
            // Counts headers with the same filters as Select, but without lock hints or ordering;
            // a null condition counts all rows.
            var gateway = new RemGateway();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            if (beCondition != null && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }
            query.Append(gateway.SelectCountPhrase);
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // The scalar result is cast directly to int.
            return (int)gateway.ExecuteScalar(query, whereQuery.Parameters);
        }

        /// <summary>
        /// 摘要を新規登録します。
        /// </summary>
        /// <param name="beInsert">新規登録対象</param>
        /// <returns>新規登録結果</returns>
        /// <since>2.7.0</since>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BERem Insert(BERem beInsert)
        {
            RemGateway gateway = new RemGateway();
            // The single-row writes in this class (Insert, Delete, Update, ChangeCode) set
            // SyncType to Cache on their gateway and, unlike the wrapper methods, write no sync
            // log here themselves.
            gateway.SyncType = DataSyncType.Cache;

            // A new id from DAIdGenerator and the current time are written onto beInsert, which is
            // returned. Its RemEntryList is not touched here.
            beInsert.Id = new DAIdGenerator().New("Rem");
            beInsert.UpdateTime = DateTime.Now;

            // Kana and UpdateTime go through the TableGateway converters, and DisplayMode becomes
            // Int16 1 or 0; the argument order must match RemGateway.Insert.
            gateway.Insert(
                      beInsert.Id,
                      beInsert.Code,
                      TableGateway.ToDBString(beInsert.Kana),
                      beInsert.Name,
                      beInsert.DisplayMode ? (Int16)1 : (Int16)0,
                      TableGateway.ToDBDateTime(beInsert.UpdateTime)
                     );

            return beInsert;
        }

        /// <summary>
        /// 摘要を削除します。
        /// </summary>
        /// <param name="beDelete">削除対象</param>
        /// <returns>削除件数</returns>
        /// <since>2.7.0</since>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BERem beDelete)
        {
            RemGateway gateway = new RemGateway();
            gateway.SyncType = DataSyncType.Cache;
            // Only beDelete.Id is used, and lines are not deleted here; DeleteWrapper removes them
            // first.
            return gateway.Delete(beDelete.Id);
        }

        /// <summary>
        /// 摘要を削除します。
        /// </summary>
        /// <param name="id">摘要ID</param>
        /// <returns>削除件数</returns>
        /// <since>6.0.0</since>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(int id)
        {
            RemGateway gateway = new RemGateway();
            gateway.SyncType = DataSyncType.Cache;
            return gateway.Delete(id);
        }

        /// <summary>
        /// 摘要を更新します。
        /// </summary>
        /// <param name="beUpdate">更新対象</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新結果</returns>
        /// <since>2.7.0</since>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BERem Update(BERem beUpdate, out int updatedCount)
        {
            RemGateway gateway = new RemGateway();
            gateway.SyncType = DataSyncType.Cache;

            // UpdateTime is stamped before the write, so the returned entity carries the stored
            // time.
            beUpdate.UpdateTime = DateTime.Now;

            // updatedCount receives the gateway's result, and beUpdate is returned either way.
            updatedCount = gateway.Update(
                      beUpdate.Id,
                      beUpdate.Code,
                      TableGateway.ToDBString(beUpdate.Kana),
                      beUpdate.Name,
                      beUpdate.DisplayMode ? (Int16)1 : (Int16)0,
                      TableGateway.ToDBDateTime(beUpdate.UpdateTime)
                     );

            return beUpdate;
        }

        /// <summary>
        /// コード変更処理を実行します。
        /// </summary>
        /// <param name="beChangeCode">コード変更情報</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>コード変更後情報</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BERem ChangeCode(BERem beChangeCode, out int updatedCount)
        {
            // Updates only Code and UpdateTime of the header with the given Id, leaving Kana, Name
            // and DisplayMode unchanged.
            StringBuilder query = new StringBuilder();
            beChangeCode.UpdateTime = DateTime.Now;
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // クエリ作成
            query.AppendFormat("UPDATE {0} SET {1} = @{1}, {2} = @{2}",
                               "Rem",
                               RemGateway.CodeColumn,
                               RemGateway.UpdateTimeColumn);
            // Parameter names are '@' plus the column constant, matching the @{1} and @{2}
            // placeholders above; Code is sent as fixed-length text of size 4.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@" + RemGateway.CodeColumn, DbType.StringFixedLength, 4, beChangeCode.Code));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@" + RemGateway.UpdateTimeColumn, DbType.DateTime, beChangeCode.UpdateTime));

            // Adds the Id filter and its parameter through the builder, which writes it into the
            // same query after the SET part.
            whereQuery.Append(RemGateway.IdColumn, beChangeCode.Id);

            var gateway = new RemGateway();
            gateway.SyncType = DataSyncType.Cache;

            // The builder's parameter array, holding the SET and Id parameters, is copied into a
            // new list for the gateway.
            updatedCount = gateway.ExecuteCommand(query, new List<IDbDataParameter>(whereQuery.GetParameterArray()));

            return beChangeCode;
        }

        /// <summary>
        /// 指定された内容で、キャッシュを最新状態にします。
        /// </summary>
        /// <param name="subTableNames">子テーブル名称</param>
        /// <returns>影響を受けた行数</returns>
        /// <since>6.0.0</since>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.NotSupported)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            var localDatabase = new LocalDatabase();
            var gateway = new RemGateway();

            // Like SyncCache() but with sub tables given by the caller; with none passed,
            // Synchronize receives the Rem table name and an empty array.
            int count = localDatabase.Synchronize(DataSyncType.Cache, gateway.TableName, subTableNames);

            return count;
        }
        
        #endregion
    }
}
