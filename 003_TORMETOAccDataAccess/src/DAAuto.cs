/*
 * Reads and writes automatic journal templates, which are stored as a header table and a line
 * table that are kept in step. Wrapper methods combine the header operations from the other
 * partial files with the line operations here. A select loads the headers first and then attaches
 * their lines in blocks of ids. Inserts and updates stamp each line with its header id before the
 * lines are written, and deletes remove lines before headers. After line writes, a sync log entry
 * keyed by the header id goes to the local database so the cache can be refreshed, and SyncCache
 * runs that refresh for both tables.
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
    [ExceptionContext("自動仕訳", "DAAUT", ServerLayerType.DataAccess),
    LoggingContext,
    SessionContext(SessionMode.FullAuto)]


    internal partial class DAAuto : ContextBoundObject
    {
        /// <summary>
        /// Same text and code as the ExceptionContext attribute arguments on the class; changing
        /// one without the other makes them disagree.
        /// </summary>
        internal const string Info = "自動仕訳";
        internal const string ErrCode = "DAAUT";

        #region 定数
        /// <summary>
        /// Passed as the second constructor argument of every BatchInsertCommand built in this
        /// class, for both the header batch insert and the line batch insert.
        /// </summary>
        private const int MaxCount = 10;
        #endregion

        #region メソッド implmentation
        /// <summary>
        /// 自動仕訳 明細 抽出
        /// </summary>
        /// <param name="beAutoList"></param>
        /// <param name="beCondition"></param>
        /// <param name="withUpdlock"></param>
        private void MargeEntry(List<BEAuto> beAutoList, BEAutoCondition beCondition, bool withUpdlock = false)
        {
            // Fetches every line matching the condition in a single query. With the block
            // condition built by SelectWrapper, that means the lines of up to 100 headers, sorted
            // only by LineNumber.
            List<BEAutoEntry> beAutoEntryList = this.SelectEntry(beCondition, withUpdlock);

            // Each fetched line is compared with every header in the full list, not just the
            // current block, so each call costs headers times lines. A line whose AutoId matches
            // no header is dropped. A header gets lines appended to whatever its DataList already
            // holds, so calling this twice for the same ids would attach the lines twice.
            beAutoList.ForEach(x => beAutoEntryList.ForEach(beAutoEntry =>
            {
                if (x.Id == beAutoEntry.AutoId)
                {
                    x.DataList.Add(beAutoEntry);
                    // Called after every single add, so it runs once per attached line rather than
                    // once per header.
                    x.SetEntryLineNumber();
                }
            }));
        }
        #endregion

        #region 一括処理

        /// <summary>
        /// すべて削除します。
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void BatchDelete()
        {
            string query = string.Empty;

            // Lines are deleted before headers, the same order used by the other deletes in this
            // class. Each statement is a bare DELETE with no WHERE, so every row of both tables
            // goes.
            Database dbClient = new Database();
            query = string.Format("DELETE FROM {0}", AutoEntryGateway.TableName);
            dbClient.ExecuteCommand(query);
            query = string.Format("DELETE FROM {0}", AutoGateway.TableName);
            dbClient.ExecuteCommand(query);

            // The sync criteria Id > 0 and AutoId > 0 cover every row with a positive key, so the
            // local cache is told that the whole of both tables was deleted.
            LocalDatabase dbLocalClient = new LocalDatabase();
            dbLocalClient.WriteSyncLog(AutoGateway.TableName, SyncCommandType.Delete, "Id > 0");
            dbLocalClient.WriteSyncLog(AutoEntryGateway.TableName, SyncCommandType.Delete, "AutoId > 0");
        }

        /// <summary>
        /// マネージャコード単位で削除します。
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual void BatchDeleteByMgr(int mgrId)
        {
            string query = string.Empty;

            // Lines go first because their delete finds its rows through the header MgrId. Once
            // the headers with that MgrId are gone, the subquery would match nothing and those
            // lines would remain.
            Database dbClient = new Database();
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();

            //パラメータ
            paramList.Add(
                DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));

            //DELETEクエリ作成
            query = string.Format("DELETE FROM {0} WHERE AutoId IN (SELECT Id FROM {1}" +
                " WHERE MgrId IS NOT NULL AND MgrId = @MgrId)", AutoEntryGateway.TableName, AutoGateway.TableName);
            // Builds its own @MgrId parameter instead of reusing paramList, so each statement gets
            // a separate parameter object with the same name and value.
            dbClient.ExecuteCommand(query, new IDbDataParameter[] { DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId) });

            query = string.Format("DELETE FROM {0} WHERE MgrId = @MgrId", AutoGateway.TableName);
            dbClient.ExecuteCommand(query, paramList.ToArray());

            // The sync criteria here are the same table-wide ones as in BatchDelete, covering
            // every positive key in both tables rather than only the rows of this manager.
            LocalDatabase dbLocalClient = new LocalDatabase();
            dbLocalClient.WriteSyncLog(AutoGateway.TableName, SyncCommandType.Delete, "Id > 0");
            dbLocalClient.WriteSyncLog(AutoEntryGateway.TableName, SyncCommandType.Delete, "AutoId > 0");
        }

        /// <summary>
        /// 自動仕訳のデータ件数（ヘッダとデータ）の取得
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual EntityDataCount SelectDataCount()
        {
            // HeaderCount is the row count of the Auto table and DataCount that of the AutoEntry
            // table. The table names are written out here instead of being taken from the
            // gateways, and each scalar result is cast straight to int.
            EntityDataCount entityDataCount = new EntityDataCount();

            //データベースクライアント
            Database dbClient = new Database();

            string query = "SELECT COUNT(*) FROM Auto";
            entityDataCount.HeaderCount = (int)dbClient.ExecuteScalar(query.ToString());

            query = "SELECT COUNT(*) FROM AutoEntry";
            entityDataCount.DataCount = (int)dbClient.ExecuteScalar(query.ToString());

            return entityDataCount;
        }
        #endregion

        #region Selectメソッド( with Entry )

        /// <summary>
        /// すべての自動仕訳を取得する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEAuto> SelectWrapper(BEAutoCondition beCondition, bool withUpdlock)
        {
            // ヘッダーだけリストで取得
            List<BEAuto> beAutoList = this.Select(beCondition, withUpdlock);

            BEAutoCondition selectBlockCondition = new BEAutoCondition();           //新しいコンディションを作る（header抽出分）
            // The new condition carries only the ids plus the order and cache settings, with lines
            // always in ascending line order. Any code, name or manager filter has already been
            // applied to the header select.
            selectBlockCondition.IdOperator = WhereQueryOperator.In;

            // With a null condition, the header select above ran unfiltered, and the block
            // condition keeps whatever OrderBy and ByCache its constructor set.
            if (beCondition != null)
            {
                selectBlockCondition.OrderBy = beCondition.OrderBy;
                selectBlockCondition.OrderByDirection = true;
                // Copying ByCache makes the line query read from the same store as the header
                // query, either the local cache or the main database, so headers and lines come
                // from one source.
                selectBlockCondition.ByCache = beCondition.ByCache;
            }
            // 取得した自動仕訳のIDの数だけ自動仕訳IDのコレクションに登録
            beAutoList.ForEach(beAuto =>
            {
                // Ids go into the shared collection in header order, and when it reaches 100 the
                // block is flushed and cleared. For 250 headers this flushes after the 100th and
                // 200th ids, and the remaining 50 are fetched after the loop.
                selectBlockCondition.IdCollection.Add(beAuto.Id);
                if (selectBlockCondition.IdCollection.Count == 100)
                {
                    //entryetailを取得してdataListの中にブロックごとに取得したentryを行数が一致するheaderに登録
                    this.MargeEntry(beAutoList, selectBlockCondition, withUpdlock);
                    // マージが終わったら IdCollection をクリアしておく
                    selectBlockCondition.IdCollection.Clear();
                }
            });
            // 残りの自動仕訳IDの明細を取得
            if (selectBlockCondition.IdCollection.Count != 0)
            {
                //entryetailを取得してdataListの中にブロックごとに取得したentryを行数が一致するheaderに登録
                this.MargeEntry(beAutoList, selectBlockCondition, withUpdlock);
            }

            // If no headers matched, no line query is run and the empty header list is returned as
            // is.
            return beAutoList;
        }


        /// <summary>
        /// すべての自動仕訳を取得する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEAuto> SelectWrapper(BEAutoCondition beCondition)
        {
            // Reads without an update lock.
            return this.SelectWrapper(beCondition, false);
        }

        /// <summary>
        /// 自動仕訳を追加します。
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEAuto InsertWrapper(BEAuto beInsert)
        {
            // Insert assigns a new Id and UpdateTime to beInsert and returns that same object, so
            // beAuto and beInsert are one instance and beInsert.Id below already holds the new id.
            BEAuto beAuto = this.Insert(beInsert);

            //自動仕訳の自動IDにアサインした自動仕訳IDを設定していく
            beAuto.DataList.ForEach(beAutoEntry => beAutoEntry.AutoId = beAuto.Id);

            // The lines are written only after each one carries the new AutoId. An empty DataList
            // makes BatchInsertEntry return without writing anything.
            this.BatchInsertEntry(beAuto.DataList);

            LocalDatabase dbLocalClient = new LocalDatabase();
            // The line sync entry uses the AutoId criterion built from SyncLogFormat and is
            // written even when the header has no lines.
            dbLocalClient.WriteSyncLog(AutoEntryGateway.TableName, SyncCommandType.Insert, string.Format(SyncLogFormat, beInsert.Id));

            return beAuto;
        }

        /// <summary>
        /// 自動仕訳様を登録する（複数件可能・Entryついたもの）
        /// </summary>
        /// <param name="beInsertList">登録する自動仕訳情報リスト</param>
        /// <returns>登録した自動仕訳情報リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEAuto> BatchInsert(List<BEAuto> beInsertList)
        {
            // For null or empty input this returns a new empty list, not the argument, and writes
            // no rows and no sync log.
            if ((beInsertList == null) || (beInsertList.Count == 0))
            {
                return new List<BEAuto>();
            }

            // Each entry gives a column name, its DbType, a size for the string columns and a
            // selector that reads the value from the header. The nullable Kana, MgrId and
            // UpdateTime values go through the ToDB converters, while Id, Code, Name and the
            // reserve columns are passed directly.
            var columnsInfo = new List<BatchCommandData<BEAuto>>() {
				new BatchCommandData<BEAuto>("Id", DbType.Int32, null, beInsert => beInsert.Id)
				, new BatchCommandData<BEAuto>("Code", DbType.StringFixedLength, 4, beInsert => beInsert.Code)
				, new BatchCommandData<BEAuto>("Name", DbType.String, 34, beInsert => beInsert.Name)
				, new BatchCommandData<BEAuto>("Kana", DbType.String, 5, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBString(beInsert.Kana))
				, new BatchCommandData<BEAuto>("MgrId", DbType.Int32, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beInsert.MgrId))
				, new BatchCommandData<BEAuto>("Reserve1", DbType.Int32, null, beInsert => beInsert.Reserve1)
				, new BatchCommandData<BEAuto>("Reserve2", DbType.Int32, null, beInsert => beInsert.Reserve2)
				, new BatchCommandData<BEAuto>("Reserve3", DbType.Int32, null, beInsert => beInsert.Reserve3)
				, new BatchCommandData<BEAuto>("UpdateTime", DbType.DateTime, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBDateTime(beInsert.UpdateTime))
			};
            // Produces one sync criterion per header, for example Id = 42 for a header with Id 42.
            // The command collects these, and its Criterias are written to the sync log below.
            Func<BEAuto, string> criteriaFactory = auto => String.Format("Id = {0}", auto.Id);
            var requireCount = beInsertList.Count;
            //// 同時処理でプライマリキーの重複が起きないように、事前に必要数のIDを取得しておきます
            var baseId = new DAIdGenerator().New(AutoGateway.TableName, requireCount);
            // Unlike BatchInsertEntry, this command gets a criteria factory, the reserved base id
            // and SetAllNewId, so the header ids come from the block reserved just above.
            var BatchInsert = new BatchInsertCommand<BEAuto>(AutoGateway.TableName, MaxCount, columnsInfo, criteriaFactory, baseId) { SetAllNewId = true };

            // The sync log is written only when the command reports at least one inserted row.
            if (BatchInsert.Execute(beInsertList) > 0)
            {
                var ldb = new LocalDatabase();
                ldb.WriteSyncLog(BatchInsert.TargetTable, SyncCommandType.Insert, BatchInsert.Criterias);
            }

            // Returns the argument list itself, the same objects that were passed in.
            return beInsertList;
        }

        /// <summary>
        /// 自動仕訳を登録する（複数件可能）
        /// </summary>
        /// <param name="beInsertList">明細付自動仕訳情報リスト</param>
        /// <returns>登録した明細付自動仕訳情報リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEAuto> BatchInsertWrapper(List<BEAuto> beInsertList)
        {
            // Headers are inserted before the loop below reads auto.Id to stamp the lines and
            // build the sync criteria.
            this.BatchInsert(beInsertList);

            List<BEAutoEntry> entryList = new List<BEAutoEntry>();
            List<string> criteriaList = new List<string>();

            // In one pass, each header adds an AutoId = n sync criterion, stamps its id on its own
            // lines and appends them to one combined list. All lines of all headers therefore go
            // into a single BatchInsertEntry call.
            beInsertList.ForEach(auto =>
            {
                criteriaList.Add(string.Format(SyncLogFormat, auto.Id));
                auto.DataList.ForEach(entry => entry.AutoId = auto.Id);
                entryList.AddRange(auto.DataList);
            });

            this.BatchInsertEntry(entryList);

            LocalDatabase dbLocalClient = new LocalDatabase();
            // One sync call takes the whole criteria list, with one entry per header, including
            // headers that have no lines.
            dbLocalClient.WriteSyncLog(AutoEntryGateway.TableName, SyncCommandType.Insert, criteriaList);

            return beInsertList;
        }

        /// <summary>
        /// 自動仕訳単位でデータを削除します
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int DeleteWrapper(BEAuto beDelete)
        {
            // 削除対象のSyncLogを探さないといけないので、SyncLogFormatで削除
            if (this.DeleteEntry(beDelete.Id) > 0)
            {
                LocalDatabase dbLocalClient = new LocalDatabase();
                dbLocalClient.WriteSyncLog(AutoEntryGateway.TableName, SyncCommandType.Delete, string.Format(SyncLogFormat, beDelete.Id));
            }
            // The header row is deleted after its lines. The returned count is the number of
            // header rows removed, not lines.
            return this.Delete(beDelete);
        }

        /// <summary>
        /// 自動仕訳単位でデータを削除します
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int DeleteWrapper(int id)
        {
            // 削除対象のSyncLogを探さないといけないので、SyncLogFormatで削除
            if (this.DeleteEntry(id) > 0)
            {
                LocalDatabase dbLocalClient = new LocalDatabase();
                dbLocalClient.WriteSyncLog(AutoEntryGateway.TableName, SyncCommandType.Delete, string.Format(SyncLogFormat, id));
            }
            // Same order as the overload that takes a BEAuto; only the id is needed here.
            return this.Delete(id);
        }

        /// <summary>
        /// 自動仕訳様（ヘッダー、データ）を改変する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEAuto UpdateWrapper(BEAuto beUpdate, out int updatedCount)
        {
            //ヘッダを改変
            BEAuto beAuto = this.Update(beUpdate, out updatedCount);

            //自分についていた明細を削除

            if (this.DeleteEntry(beAuto.Id) > 0)
            {
                // Lines are replaced wholesale: every existing line of the header is deleted
                // first. The delete sync entry is written only if at least one line existed.
                LocalDatabase dbLocalClient = new LocalDatabase();
                dbLocalClient.WriteSyncLog(AutoEntryGateway.TableName, SyncCommandType.Delete, string.Format(SyncLogFormat, beAuto.Id));
            }

            //明細を登録
            beAuto.DataList.ForEach(beAutoEntry =>
            {
                // Each line of DataList is stamped with the header id and inserted one row at a
                // time rather than through BatchInsertEntry, so N lines mean N separate insert
                // commands.
                beAutoEntry.AutoId = beAuto.Id;
                this.InsertEntry(beAutoEntry);
            });

            LocalDatabase dbLocalClient2 = new LocalDatabase();
            // The insert sync entry is written even when DataList is empty and no line was
            // inserted.
            dbLocalClient2.WriteSyncLog(AutoEntryGateway.TableName, SyncCommandType.Insert, string.Format(SyncLogFormat, beUpdate.Id));

            // updatedCount covers the header row only. The line delete and inserts above run
            // whatever its value is.
            return beAuto;
        }

        #endregion


        #region Select( with Entry )

        /// <summary>
        /// 内部使用コード＋削除可能な科目を持っているかどうか取得する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int SelectContainMasterCount(EntryItemType entryItemType, int id)
        {
            // Manager ids are stored only on headers, so Mgr is counted in the header table. Every
            // other item type is looked up in the line table, where any type not listed there
            // throws.
            if (entryItemType == EntryItemType.Mgr)
            {
                return this.SelectContainMasterHeaderCount(entryItemType, id);
            }
            else
            {
                return this.SelectContainMasterEntryCount(entryItemType, id);
            }
        }

        /// <summary>
        /// 内部使用コード＋削除可能な科目を持っているかどうか取得する
        /// </summary>
        private int SelectContainMasterHeaderCount(EntryItemType entryItemType, int id)
        {
            // DALクラス
            var dal = new AutoGateway();

            // クエリを作成
            var query = new StringBuilder();
            var query_where = new WhereQueryBuilder(query);
            // COUNT(Id) on the header table counts templates assigned to the manager. A result of
            // 0 means no header refers to it.
            query.AppendFormat("SELECT COUNT(Id) FROM {0}", AutoGateway.TableName);

            switch (entryItemType)
            {
                case EntryItemType.Mgr:
                    query_where.AppendQuery("WHERE MgrId = @MgrId");
                    query_where.Parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, id));
                    break;
                default:
                    // Only Mgr is handled here; any other type throws, although the public caller
                    // routes only Mgr to this method.
                    throw new TormetoException();
            }

            // 実行
            return (int)dal.ExecuteScalar(query, query_where.Parameters);
        }

        /// <summary>
        /// 内部使用コード＋削除可能な科目を持っているかどうか取得する
        /// </summary>
        private int SelectContainMasterEntryCount(EntryItemType entryItemType, int id)
        {
            // DALクラス
            var dal = new AutoEntryGateway();

            // クエリを作成
            var query = new StringBuilder();
            var query_where = new WhereQueryBuilder(query);
            // COUNT(AutoId) counts matching lines, not distinct headers, so one header with three
            // matching lines adds three to the result.
            query.AppendFormat("SELECT COUNT(AutoId) FROM {0}", AutoEntryGateway.TableName);

            switch (entryItemType)
            {
                // An id matches when it appears in either the Dr or the Cr column. The same value
                // is bound to two separately named parameters, one for each side.
                case EntryItemType.Kmk:
                    query_where.AppendQuery("WHERE DrKmkId = @DrKmkId OR CrKmkId = @CrKmkId");
                    query_where.Parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, id));
                    query_where.Parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, id));
                    break;
                case EntryItemType.Hojo:
                // Hojo and Cyu share one branch, so a Cyu id is compared against DrHojoId and
                // CrHojoId.
                case EntryItemType.Cyu:
                    query_where.AppendQuery("WHERE DrHojoId = @DrHojoId OR CrHojoId = @CrHojoId");
                    query_where.Parameters.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, id));
                    query_where.Parameters.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, id));
                    break;
                case EntryItemType.Sho:
                    query_where.AppendQuery("WHERE DrShoId = @DrShoId OR CrShoId = @CrShoId");
                    query_where.Parameters.Add(DatabaseFactory.CreateParameter("@DrShoId", DbType.Int32, id));
                    query_where.Parameters.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, id));
                    break;
                case EntryItemType.Bu:
                    query_where.AppendQuery("WHERE DrBuId = @DrBuId OR CrBuId = @CrBuId");
                    query_where.Parameters.Add(DatabaseFactory.CreateParameter("@DrBuId", DbType.Int32, id));
                    query_where.Parameters.Add(DatabaseFactory.CreateParameter("@CrBuId", DbType.Int32, id));
                    break;
                default:
                    throw new TormetoException();
            }

            // 実行
            return (int)dal.ExecuteScalar(query, query_where.Parameters);
        }


        #endregion

        #region データベースごとの処理（直接呼び出し厳禁）
        /// <summary>
        /// DataReaderから対象のデータを抽出してBEを作成する（※Entry用）
        /// </summary>
        protected static BEAutoEntry CreateEntryFromReader(IDataReader reader)
        {
            BEAutoEntry beData = new BEAutoEntry();

            // Columns are read by position from 0 upward, so their order must match the
            // AutoEntryGateway select phrase used by SelectEntry. Nullable ids and strings go
            // through the FromDB helpers, while the money, enum and reserve columns are read
            // directly and must not be NULL.
            int i = 0;
            beData.AutoId = reader.GetInt32(i++);
            beData.LineNumber = reader.GetInt32(i++);
            beData.DrBuId = TableGateway.FromDBInt(reader, i++);
            beData.DrKmkId = TableGateway.FromDBInt(reader, i++);
            beData.DrHojoId = TableGateway.FromDBInt(reader, i++);
            beData.DrShoId = TableGateway.FromDBInt(reader, i++);
            beData.DrTaxClassId = TableGateway.FromDBInt(reader, i++);
            beData.DrMoney = reader.GetDecimal(i++);
            beData.CrBuId = TableGateway.FromDBInt(reader, i++);
            beData.CrKmkId = TableGateway.FromDBInt(reader, i++);
            beData.CrHojoId = TableGateway.FromDBInt(reader, i++);
            beData.CrShoId = TableGateway.FromDBInt(reader, i++);
            beData.CrTaxClassId = TableGateway.FromDBInt(reader, i++);
            beData.CrMoney = reader.GetDecimal(i++);
            beData.Summary = TableGateway.FromDBString(reader, i++);
            beData.LabelId = TableGateway.FromDBInt(reader, i++);
            beData.LabelString = TableGateway.FromDBString(reader, i++);
            // InTranType and both TaxCalcMode values are stored as 16-bit integers and cast to
            // their enums. InsertEntry and BatchInsertEntry write them back as short.
            beData.InTranType = (InTranType)reader.GetInt16(i++);
            beData.Reserve1 = reader.GetInt32(i++);
            beData.Reserve2 = reader.GetInt32(i++);
            beData.Reserve3 = reader.GetInt32(i++);
            beData.DrTaxCalcMode = (TaxCalcMode)reader.GetInt16(i++);
            beData.CrTaxCalcMode = (TaxCalcMode)reader.GetInt16(i++);
            beData.Number1 = TableGateway.FromDBString(reader, i++);
            beData.Number2 = TableGateway.FromDBString(reader, i++);

            return beData;
        }

        /// <summary>
        /// Where句（自動仕訳コードから作成） / 取得条件を拡張するために使われる、ソート条件ではあらず。
        /// </summary>
        protected static void AppendWherePhraseForEntry(WhereQueryBuilder whereQuery, BEAutoCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }
            // Only the id filter is applied, against the line table key column. The code, name,
            // kana and manager filters on the condition are ignored here, so filtering by those
            // fields has to happen on the header select first.
            whereQuery.Append<int>(beCondition.IdOperator, AutoEntryGateway.KeyName, beCondition.Id, beCondition.IdCollection);

        }

        /// <summary>
        /// 明細付自動仕訳情報をリストで取得する
        /// </summary>
        /// <param name="beCondition">取得条件</param>
        /// <returns>明細付自動仕訳情報リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEAutoEntry> SelectEntry(BEAutoCondition beCondition, bool withUpdlock)
        {
            List<BEAutoEntry> beDataList = new List<BEAutoEntry>();

            //DALクラスを作成
            AutoEntryGateway dalAutoEntry = new AutoEntryGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder queryWhereBuilder = new WhereQueryBuilder(queryString);

            // ByCache switches the gateway's reader to the local database; the query text itself
            // does not change.
            if ((beCondition != null) && (beCondition.ByCache))
            {
                // キャッシュから取得...通常使われないがカードと連携してたら使われるかも。
                dalAutoEntry.DatabaseReader = new LocalDatabase();
            }

            //SELECTフレーズを取得する
            queryString.Append(dalAutoEntry.SelectPhrase);

            // SQL ServerのSQL文にロックヒントを付ける
            if (withUpdlock)
            {
                // The SQL Server hint is placed right after the select phrase, before the WHERE
                // clause. The PostgreSQL hint goes at the very end, after ORDER BY.
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            //Where句をブッコミマス
            if (beCondition != null)
            {
                AppendWherePhraseForEntry(queryWhereBuilder, beCondition);
            }

            //ORDER BYを取得する
            StringBuilder orderByBuilder = new StringBuilder();
            // Lines are sorted only by LineNumber, so lines of different headers come back
            // interleaved, and MargeEntry regroups them by AutoId. A null condition sorts
            // ascending.
            orderByBuilder.Append(" ORDER BY LineNumber");
            orderByBuilder.Append((((beCondition == null) || beCondition.OrderByDirection) ? " ASC" : " DESC"));
            queryString.Append(orderByBuilder.ToString());

            // PostgreSQLのSQL文にロックヒントを付ける
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The reader is disposed when the block ends, even if building an entry throws partway
            // through.
            using (IDataReader reader = dalAutoEntry.ExecuteReader(queryString, queryWhereBuilder.Parameters))
            {
                //1件ずつデータをリストに格納する
                while (reader.Read())
                {
                    //リストにひとつ追加
                    beDataList.Add(CreateEntryFromReader(reader));

                }
            }

            return beDataList;
        }

        /// <summary>
        /// 明細付自動仕訳情報をリストで取得する
        /// </summary>
        /// <param name="beCondition">取得条件</param>
        /// <returns>データ付自動仕訳情報リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEAutoEntry> SelectEntry(BEAutoCondition beCondition)
        {
            // Reads without an update lock.
            return this.SelectEntry(beCondition, false);
        }


        /// <summary>
        /// すべての自動仕訳を取得する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEAuto> Select(BEAutoCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 自動仕訳の件数を取得する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int SelectCount(BEAutoCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 自動仕訳情報を登録する
        /// </summary>
        /// <param name="beInsert">登録する明細付自動仕訳情報</param>
        /// <returns>入力したレコードのコード</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEAutoEntry InsertEntry(BEAutoEntry beInsert)
        {
            AutoEntryGateway dalAutoEntry = new AutoEntryGateway();
            // Arguments follow the same column order as CreateEntryFromReader. Nullable values are
            // converted by the ToDB helpers, and the enums are cast to short.
            dalAutoEntry.Insert(
                  beInsert.AutoId, beInsert.LineNumber, TableGateway.ToDBInt(beInsert.DrBuId), TableGateway.ToDBInt(beInsert.DrKmkId)
                , TableGateway.ToDBInt(beInsert.DrHojoId), TableGateway.ToDBInt(beInsert.DrShoId), TableGateway.ToDBInt(beInsert.DrTaxClassId)
                , beInsert.DrMoney, TableGateway.ToDBInt(beInsert.CrBuId), TableGateway.ToDBInt(beInsert.CrKmkId), TableGateway.ToDBInt(beInsert.CrHojoId)
                , TableGateway.ToDBInt(beInsert.CrShoId), TableGateway.ToDBInt(beInsert.CrTaxClassId), beInsert.CrMoney, TableGateway.ToDBString(beInsert.Summary)
                , TableGateway.ToDBInt(beInsert.LabelId), TableGateway.ToDBString(beInsert.LabelString), (short)beInsert.InTranType
                , beInsert.Reserve1, beInsert.Reserve2, beInsert.Reserve3, (short)beInsert.DrTaxCalcMode, (short)beInsert.CrTaxCalcMode
                , TableGateway.ToDBString(beInsert.Number1), TableGateway.ToDBString(beInsert.Number2));

            // Returns the same object unchanged, with no generated values added.
            return beInsert;
        }


        /// <summary>
        /// 自動仕訳情報を複数登録する
        /// </summary>
        /// <param name="beInsertList">登録する自動仕訳情報リスト</param>
        /// <returns>登録した自動仕訳明細リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEAutoEntry> BatchInsertEntry(List<BEAutoEntry> beInsertList)
        {
            // For null or empty input this returns a new empty list and sends no command.
            if ((beInsertList == null) || (beInsertList.Count == 0))
            {
                return new List<BEAutoEntry>();
            }

            // The column definitions mirror InsertEntry. The money columns use DbType.Currency,
            // and the string columns carry their lengths, for example 256 for Summary and 30 for
            // LabelString.
            var columnsInfo = new List<BatchCommandData<BEAutoEntry>>() {
					new BatchCommandData<BEAutoEntry>("AutoId", DbType.Int32, null, beInsert => beInsert.AutoId)
				, new BatchCommandData<BEAutoEntry>("LineNumber", DbType.Int32, null, beInsert => beInsert.LineNumber)
				, new BatchCommandData<BEAutoEntry>("DrBuId", DbType.Int32, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beInsert.DrBuId))
				, new BatchCommandData<BEAutoEntry>("DrKmkId", DbType.Int32, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beInsert.DrKmkId))
				, new BatchCommandData<BEAutoEntry>("DrHojoId", DbType.Int32, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beInsert.DrHojoId))
				, new BatchCommandData<BEAutoEntry>("DrShoId", DbType.Int32, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beInsert.DrShoId))
				, new BatchCommandData<BEAutoEntry>("DrTaxClassId", DbType.Int32, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beInsert.DrTaxClassId))
				, new BatchCommandData<BEAutoEntry>("DrMoney", DbType.Currency, null, beInsert => beInsert.DrMoney)
				, new BatchCommandData<BEAutoEntry>("CrBuId", DbType.Int32, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beInsert.CrBuId))
				, new BatchCommandData<BEAutoEntry>("CrKmkId", DbType.Int32, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beInsert.CrKmkId))
				, new BatchCommandData<BEAutoEntry>("CrHojoId", DbType.Int32, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beInsert.CrHojoId))
				, new BatchCommandData<BEAutoEntry>("CrShoId", DbType.Int32, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beInsert.CrShoId))
				, new BatchCommandData<BEAutoEntry>("CrTaxClassId", DbType.Int32, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beInsert.CrTaxClassId))
				, new BatchCommandData<BEAutoEntry>("CrMoney", DbType.Currency, null, beInsert => beInsert.CrMoney)
				, new BatchCommandData<BEAutoEntry>("Summary", DbType.String, 256, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBString(beInsert.Summary))
				, new BatchCommandData<BEAutoEntry>("LabelId", DbType.Int32, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beInsert.LabelId))
				, new BatchCommandData<BEAutoEntry>("LabelString", DbType.String, 30, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBString(beInsert.LabelString))
				, new BatchCommandData<BEAutoEntry>("InTranType", DbType.Int16, null, beInsert => (short)beInsert.InTranType)
				, new BatchCommandData<BEAutoEntry>("Reserve1", DbType.Int32, null, beInsert => beInsert.Reserve1)
				, new BatchCommandData<BEAutoEntry>("Reserve2", DbType.Int32, null, beInsert => beInsert.Reserve2)
				, new BatchCommandData<BEAutoEntry>("Reserve3", DbType.Int32, null, beInsert => beInsert.Reserve3)
				, new BatchCommandData<BEAutoEntry>("DrTaxCalcMode", DbType.Int16, null, beInsert => (short)beInsert.DrTaxCalcMode)
				, new BatchCommandData<BEAutoEntry>("CrTaxCalcMode", DbType.Int16, null, beInsert => (short)beInsert.CrTaxCalcMode)
				, new BatchCommandData<BEAutoEntry>("Number1", DbType.String, 6, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBString(beInsert.Number1))
				, new BatchCommandData<BEAutoEntry>("Number2", DbType.String, 23, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBString(beInsert.Number2))
			};
            // No criteria factory and a base id of 0 are passed, and no sync log is written here.
            // InsertWrapper and BatchInsertWrapper write the line sync entries themselves after
            // calling this.
            var BatchInsert = new BatchInsertCommand<BEAutoEntry>(AutoEntryGateway.TableName, MaxCount, columnsInfo, null, 0);
            BatchInsert.Execute(beInsertList);
            return beInsertList;
        }

        /// <summary>
        /// 自動仕訳情報を削除する
        /// </summary>
        /// <param name="beDelete">削除する自動仕訳明細</param>
        /// <returns>処理件数(int)</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int DeleteEntry(BEAutoEntry beDelete)
        {
            // This deletes only the given line, identified by AutoId and LineNumber.
            return new AutoEntryGateway().Delete(beDelete.AutoId, beDelete.LineNumber);
        }

        /// <summary>
        /// 自動仕訳情報を削除する
        /// </summary>
        /// <param name="autoId">削除する自動仕訳情報のID</param>
        /// <param name="lineNumber">自動仕訳情報のline番号</param>
        /// <returns>処理件数(int)</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int DeleteEntry(int autoId, int lineNumber)
        {
            // Removes the single line identified by header id and line number and returns the
            // number of rows removed.
            return new AutoEntryGateway().Delete(autoId, lineNumber);
        }

        /// <summary>
        /// 自動仕訳情報を削除する
        /// </summary>
        /// <param name="autoId">削除する自動仕訳情報のID</param>
        /// <returns>処理件数(int)</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int DeleteEntry(int autoId)
        {
            // Removes every line of one header and returns how many were removed. The wrappers use
            // that count to decide whether to write a delete sync entry.
            return new AutoEntryGateway().Delete(autoId);
        }


        /// <summary>
        /// 自動仕訳情報をキャッシュに更新する
        /// </summary>
        /// <returns></returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupportAttribute(TransactionMode.NotSupported)]
        public virtual int SyncCache()
        {
            // Its attribute runs it outside any transaction. It asks the local database to
            // synchronise the Auto table with AutoEntry passed as an additional table, and returns
            // the result of Synchronize.
            LocalDatabase ldb = new LocalDatabase();
            AutoGateway dalAuto = new AutoGateway();
            AutoEntryGateway dalAutoEntry = new AutoEntryGateway();

            return ldb.Synchronize(DataSyncType.All, AutoGateway.TableName, new string[] { AutoEntryGateway.TableName });
        }
        #endregion
    }
}
