/*
 * Reads and writes management groups (the MgrGroup table) and their entries (MgrGroupEntry rows,
 * each pointing at a Bu, a BuGroup or another MgrGroup), against the main Database or, when a
 * condition sets ByCache, the LocalDatabase cache. Searches split long ID lists into chunks, run
 * one query per chunk and merge the results, and SelectWrapper then attaches each group's entries
 * block by block through MargeEntry. The wrapper writes touch both tables in a fixed order, such
 * as inserting the header before its entries so the entries can take its Id, or touching headers
 * before deleting the entries their subqueries read. Most writes then record a sync log entry in
 * the LocalDatabase for the changed rows. ExpandEntryIdList follows nested group and BuGroup
 * entries recursively and collects every Bu and BuGroup ID they reach.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;



namespace TORMETO.Acc.DataAccess
{
    /// ---------------------------------------------------------------------------------------
    /// <summary>
    ///     管理グループ情報取得用、登録・更新・削除用クラスです。</summary>
    /// ---------------------------------------------------------------------------------------
    [TORMETO.BaseFramework.ExceptionContext("管理グループ", "DAMGG", TORMETO.BaseFramework.ServerLayerType.DataAccess)]		// ExceptionContext......それ自身に例外処理が発生したときに"Info"＝管理グループ ErrorCode＝DAMGGの情報で例外処理を行う
    [TORMETO.BaseFramework.LoggingContext]									// LoggingContext........メソッドが呼び出せれたら、実行時間等をログ情報として記入する
    [TORMETO.BaseFramework.SessionContext(TORMETO.BaseFramework.SessionMode.FullAuto)]
    internal class DAMgrGroup : ContextBoundObject
    {

        #region 定数・メンバー変数

        /// <summary>
        /// Block size handed to BatchInsertCommand when BatchInsertEntry inserts MgrGroupEntry
        /// rows.
        /// </summary>
        private const int BatchInsertEntryMaxCount = 10;

        /// <summary>
        /// Block size handed to BatchInsertCommand when BatchInsert inserts MgrGroup header rows.
        /// </summary>
        private const int BatchInsertBlockCount = 10;

        /// <summary>
        /// Block size handed to BatchUpdateCommand when BatchUpdateOrgId updates OrgId on MgrGroup
        /// rows.
        /// </summary>
        private const int BatchUpdateOrgIdBlockCount = 10;

        /// <summary>
        /// Sync log criterion for MgrGroupEntry rows, keyed by their parent group. For group 5 it
        /// yields "MgrGroupId = 5", which covers every entry of that group at once.
        /// </summary>
        private const string SyncLogEntryFormat = "MgrGroupId = {0}";

        /// <summary>
        /// Sync log criterion for one MgrGroup header row. For Id 5 it yields "Id = 5".
        /// </summary>
        private const string SyncLogFormat = "Id = {0}";

        internal const string Info = "管理グループ";			// Info       ：ExceptionContext、例外処理でのエラー箇所の情報
        internal const string ErrCode = "DAMGG";				// ErrCode    ：例外処理でのエラーコード
        #endregion

        #region 子テーブル条件なし

        #region 子テーブル抽出用

        /// ------------------------------------------------------------------
        /// <summary>
        ///     IDataReader内のカレントレコードを管理グループエントリオブジェクトに変換します。</summary>
        /// <param name="reader">
        ///     IDataReaderレコード</param>
        /// <returns>
        ///     管理グループエントリ情報</returns>
        /// ------------------------------------------------------------------
        protected static BEMgrGroupEntry CreateEntryFromReader(IDataReader reader)
        {
            // 新規管理グループエントリ作成
            BEMgrGroupEntry entry = new BEMgrGroupEntry();

            // The columns are read by position, so this order (MgrGroupId, EntryBuId,
            // EntryBuGroupId, EntryMgrGroupId) must match the column order of
            // MgrGroupEntryGateway.SelectPhrase and of the join query in SelectEntry(int). The
            // post-increment makes the reads take indexes 0, 1, 2 and 3.
            int index = 0;
            // MgrGroupId is read with GetInt32 directly, so it is expected never to be NULL. The
            // three Entry columns go through FromDBInt, because only one of them is normally set
            // on an entry row.
            entry.MgrGroupId = reader.GetInt32(index++);
            entry.EntryBuId = TableGateway.FromDBInt(reader, index++);
            entry.EntryBuGroupId = TableGateway.FromDBInt(reader, index++);
            entry.EntryMgrGroupId = TableGateway.FromDBInt(reader, index++);

            return entry;
        }

        /// ----------------------------------------------------------
        /// <summary>
        ///     Where句へ管理グループエントリ条件フィールドを追加します。
        /// </summary>
        /// <param name="whereQuery">WHERE句引数生成クラス</param>
        /// <param name="beCondition">管理グループエントリ条件</param>
        /// ----------------------------------------------------------
        protected static void AppendWherePhraseForEntry(WhereQueryBuilder whereQuery, BEMgrGroupCondition beCondition)
        {
            // A null condition adds nothing, so the caller's query runs with no filter on
            // MgrGroupId.
            if (beCondition == null)
            {
                return;
            }
            // Only the Id fields of the condition apply to the entry table. Here they filter on
            // the parent MgrGroupId column, with either a single value or the IdCollection,
            // depending on IdOperator.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "MgrGroupId", beCondition.Id, beCondition.IdCollection);
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループエントリ情報を検索します。</summary>
        /// <param name="beCondition">
        ///		検索条件</param>
        /// <param name="withUpdlock">
        ///		処理実行時に参照ロック有無</param>
        /// <returns>
        ///		管理グループエントリ情報</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEMgrGroupEntry> SelectEntry(BEMgrGroupCondition beCondition, bool withUpdlock)
        {
            var ret = new List<BEMgrGroupEntry>();

            var mgEntryDA = new MgrGroupEntryGateway();
            // 2000 IDs per query is the normal chunk size for an In-condition.
            var selectUnit = 2000;
            // The chunk shrinks to 900 only when the caller asks for the cache and the local
            // MgrGroupEntry table reports itself synchronized. Otherwise 2000 is kept even when
            // ByCache is set.
            if (beCondition != null && beCondition.ByCache && new LocalDatabase().IsSynchronized(mgEntryDA.TableName))
            {
                selectUnit = 900;
            }

            // Chunking applies only to an In-condition with a list present. Any other condition,
            // including null, goes to SelectEntryCore in one query.
            if (beCondition != null
                && beCondition.IdOperator == WhereQueryOperator.In
                && beCondition.IdCollection != null)
            {
                // ↓2000件ﾊﾟﾗﾒｰﾀ数制限によるｴﾗｰの為、2000件づつ分割して処理を行う
                var targetCount = beCondition.IdCollection.Count;
                // viewCount counts the chunks done so far. The loop runs while the start of the
                // next chunk is still inside the list.
                var viewCount = 0;

                // One clone is reused for every chunk: its IdCollection is emptied and refilled
                // each round, while the caller's condition supplies the source list.
                var tempBeCondition = beCondition.Clone();
                // Worked example: 4500 IDs at 2000 per chunk gives start indexes 0, 2000 and 4000.
                // At 900 per chunk it gives five full chunks, from 0 up to 3600, and then stops
                // because 5 × 900 is not below 4500.
                while (viewCount * selectUnit < targetCount)
                {
                    var startIndex = viewCount * selectUnit;
                    var viewUnit = selectUnit;
                    //最終の繰り返し時(処理開始位置＋ﾕﾆｯﾄ数)が総件数を超える場合は総件数までのみ処理。
                    if ((startIndex + selectUnit) > targetCount)
                    {
                        // Only the last chunk can be shorter. With 4500 IDs and start 4000,
                        // viewUnit becomes 500, so GetRange never reaches past the end of the
                        // list.
                        viewUnit = targetCount - startIndex;
                    }

                    // 条件部の生成
                    tempBeCondition.IdCollection.Clear();
                    tempBeCondition.IdCollection.AddRange(beCondition.IdCollection.GetRange(startIndex, viewUnit));

                    // Each chunk's rows are appended in chunk order. Rows are not deduplicated, so
                    // an ID repeated across chunks returns its entries once per occurrence.
                    ret.AddRange(this.SelectEntryCore(tempBeCondition, withUpdlock));
                    viewCount++;
                }
            }
            else
            {
                // The result list is replaced, not appended to, because nothing has been added yet
                // on this path.
                ret = this.SelectEntryCore(beCondition, withUpdlock);
            }
            return ret;


        }

        /// <summary>
        /// 子テーブル検索のコア部分です。
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="withUpdlock"></param>
        /// <returns></returns>
        private List<BEMgrGroupEntry> SelectEntryCore(BEMgrGroupCondition beCondition, bool withUpdlock)
        {
            var ret = new List<BEMgrGroupEntry>();

            var mgEntryDA = new MgrGroupEntryGateway();
            // SELECT文、WHERE文生成クラスの作成
            var selectPhrase = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectPhrase);
            // ByCache points the gateway's reader at the LocalDatabase, so the same SELECT text
            // runs against the local copy instead of the main database.
            if (beCondition != null && beCondition.ByCache)
            {
                mgEntryDA.DatabaseReader = new LocalDatabase();
            }

            // SELECT文の生成
            selectPhrase.Append(mgEntryDA.SelectPhrase);
            // The SQL Server hint is appended right after the SELECT phrase, before any WHERE
            // text. The PostgreSQL hint is appended at the very end, after the WHERE clause.
            if (withUpdlock)
            {
                selectPhrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // WHERE文の生成
            if (beCondition != null)
            {
                // Filters on MgrGroupId from the condition's Id fields. The builder was created
                // over selectPhrase, so its clause and parameters belong to this same statement.
                AppendWherePhraseForEntry(whereQuery, beCondition);
            }

            if (withUpdlock)
            {
                selectPhrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }


            // Every row of the reader becomes one BEMgrGroupEntry through CreateEntryFromReader.
            // The using block closes the reader even if conversion throws.
            using (IDataReader reader = mgEntryDA.ExecuteReader(selectPhrase, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    ret.Add(CreateEntryFromReader(reader));
                }
            }

            return ret;
        }

        /// ----------------------------------------------------------
        /// <summary>
        ///     管理グループエントリ情報を検索します。</summary>
        /// <param name="type">
        ///     種別</param>
        /// <param name="id">
        ///     ＩＤ</param>
        /// <param name="withUpdlock">
        ///     処理実行時に参照ロック有無</param>
        /// <returns>
        ///     管理グループエントリ情報</returns>
        /// ----------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEMgrGroupEntry> SelectEntry(MgrGroupEntryItemType type, int id, bool withUpdlock)
        {
            List<BEMgrGroupEntry> ret = new List<BEMgrGroupEntry>();

            MgrGroupEntryGateway mgEntryDA = new MgrGroupEntryGateway();

            StringBuilder selectPhrase = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectPhrase);

            selectPhrase.Append(mgEntryDA.SelectPhrase);
            if (withUpdlock)
            {
                selectPhrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            // The WHERE text is written here by hand, so exactly one column condition follows it.
            // The parameters are still collected in whereQuery.Parameters so ExecuteReader gets
            // them.
            selectPhrase.Append(" WHERE ");

            // type picks which reference column must equal id. For example, BuGroup with id 7
            // finds every entry whose EntryBuGroupId is 7, whatever group owns it.
            switch (type)
            {
                case MgrGroupEntryItemType.Bu:
                    selectPhrase.Append("(EntryBuId = @EntryBuId)");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@EntryBuId", DbType.Int32, id));
                    break;
                case MgrGroupEntryItemType.BuGroup:
                    selectPhrase.Append("(EntryBuGroupId = @EntryBuGroupId)");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@EntryBuGroupId", DbType.Int32, id));
                    break;
                case MgrGroupEntryItemType.MgrGroup:
                    selectPhrase.Append("(EntryMgrGroupId = @EntryMgrGroupId)");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@EntryMgrGroupId", DbType.Int32, id));
                    break;
                // Any other enum value throws before a query runs, so no statement with a dangling
                // WHERE is ever executed by this method.
                default:
                    throw new TormetoArgumentException("type に不正な値が定義されています。");
            }

            if (withUpdlock)
            {
                selectPhrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }



            using (IDataReader reader = mgEntryDA.ExecuteReader(selectPhrase, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    ret.Add(CreateEntryFromReader(reader));
                }
            }

            return ret;
        }


        /// ------------------------------------------------------------------
        /// <summary>
        ///     管理グループエントリ情報を検索します。</summary>
        /// <param name="mgrId">
        ///     管理会社ID</param>
        /// <returns>
        ///     管理グループエントリ情報</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        private List<BEMgrGroupEntry> SelectEntry(int mgrId)
        {
            var tableGateway = new MgrGroupEntryGateway();

            var selectPhrase = new StringBuilder();
            //INNER JOINがWhereQueryBuilderのWhere句の前に挿入され構文エラーとなるので、ここで文字列を組み立てておく
            selectPhrase.AppendFormat("{0} INNER JOIN Bu ON Bu.Id = EntryBuId Where Bu.MgrId = {1}", tableGateway.SelectPhrase, "@MgrId");
            // @MgrId is both written into the text above and added here as the matching parameter
            // value.
            var paramList = new List<IDbDataParameter>() { DatabaseFactory.CreateParameter("@MgrId", mgrId) };

            var list = new List<BEMgrGroupEntry>();

            // The gateway's SelectPhrase columns come first in the result, so
            // CreateEntryFromReader can read them by position despite the join.
            using (IDataReader reader = tableGateway.ExecuteReader(selectPhrase, paramList))
            {
                while (reader.Read())
                {
                    list.Add(CreateEntryFromReader(reader));
                }
            }

            return list;
        }

        #endregion

        #region 子テーブル更新用
        /// ------------------------------------------------------------------
        /// <summary>
        ///     管理グループエントリ情報をデータベースへ登録します。</summary>
        /// <param name="beInsert">
        ///     登録するデータ。</param>
        /// <returns>
        ///     登録データ。</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEMgrGroupEntry InsertEntry(BEMgrGroupEntry beInsert)
        {
            //  登録処理の実行
            MgrGroupEntryGateway mgEntryDA = new MgrGroupEntryGateway();
            // The three entry references pass through ToDBInt so that unset values are stored as
            // database nulls. MgrGroupId is passed as is and must already hold the parent's Id.
            mgEntryDA.Insert(
                beInsert.MgrGroupId,
                TableGateway.ToDBInt(beInsert.EntryBuId),
                TableGateway.ToDBInt(beInsert.EntryBuGroupId),
                TableGateway.ToDBInt(beInsert.EntryMgrGroupId));

            // The same object is returned unchanged; nothing is read back from the database.
            return beInsert;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループエントリ情報を削除します。</summary>
        /// <param name="id">
        ///		管理グループID</param>
        /// <returns>
        ///		削除エントリ数</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteEntry(int id)
        {
            MgrGroupEntryGateway mgEntryDA = new MgrGroupEntryGateway();
            // Deletes by parent group ID and returns the gateway's affected-row count, which is 0
            // when the group had no entries.
            return mgEntryDA.Delete(id);
        }

        #endregion

        #endregion

        #region 子テーブル条件あり

        #region 子テーブル抽出用
        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報を検索します。</summary>
        /// <param name="beCondition">
        ///		検索条件</param>
        /// <param name="withUpdlock">
        ///		処理実行時に参照ロック有無</param>
        /// <returns>
        ///     管理グループ情報</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEMgrGroup> SelectWrapper(BEMgrGroupCondition beCondition, bool withUpdlock)
        {
            List<BEMgrGroup> ret = new List<BEMgrGroup>();

            // IN lists of 900 or more IDs are split through DATool.SplitParameters. Each piece
            // runs as a separate Select on its own clone of the condition, with the results
            // concatenated in piece order.
            if (beCondition != null
                && beCondition.IdOperator == TORMETO.BaseFramework.WhereQueryOperator.In
                && beCondition.IdCollection.Count >= 900)
            {
                // Each split sublist replaces IdCollection on a fresh clone, so the caller's
                // condition keeps its full list.
                foreach (List<int> idList in DATool.SplitParameters(beCondition.IdCollection))
                {
                    BEMgrGroupCondition splitCondition = beCondition.Clone();
                    splitCondition.IdCollection = idList;
                    ret.AddRange(Select(splitCondition, withUpdlock));
                }
            }
            else
            {
                // Conditions that are null, not In, or shorter than 900 IDs are sent to Select in
                // one call.
                ret.AddRange(Select(beCondition, withUpdlock));
            }

            //管理グループエントリを取得

            bool byCache = (beCondition == null) ? false : beCondition.ByCache;
            // Entries are attached after all headers are loaded, using the same lock and cache
            // settings. A null condition means no lock from the condition side and a read from the
            // main database.
            this.MargeEntry(ret, withUpdlock, byCache);

            return ret;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報を検索します。</summary>
        /// <param name="beCondition">
        ///		検索条件</param>
        /// <returns>
        ///		管理グループ情報</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEMgrGroup> SelectWrapper(BEMgrGroupCondition beCondition)
        {
            // Same as the two-argument form, with no update lock.
            return SelectWrapper(beCondition, false);
        }

        #endregion

        #region 子テーブル更新用

        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報をデータベースへ登録します。</summary>
        /// <param name="beInsert">
        ///		管理グループ情報</param>
        /// <returns>
        ///		管理グループ情報</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEMgrGroup InsertWrapper(BEMgrGroup beInsert)
        {
            // データの挿入
            BEMgrGroup beMgrGroup = Insert(beInsert);

            // 親情報登録
            beMgrGroup.MgrGroupEntryList.ForEach(
                target =>
                    {
                        // Insert may have just generated the Id, so every entry is stamped with it
                        // here, before BatchInsertEntry writes them.
                        target.MgrGroupId = beMgrGroup.Id;
                    });
            // An empty entry list makes BatchInsertEntry return 0 without touching the database.
            BatchInsertEntry(beMgrGroup.MgrGroupEntryList);

            // Returns the same object Insert returned, now with its Id set on the header and on
            // every entry.
            return beMgrGroup;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報を削除します。</summary>
        /// <param name="beDelete">
        ///		管理グループ情報</param>
        /// <returns>
        ///		削除結果</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteWrapper(BEMgrGroup beDelete)
        {
            // 管理グループエントリ情報を削除
            this.DeleteEntry(beDelete.Id);

            // 管理グループ本体情報を削除
            int ret = this.Delete(beDelete);

            // 差分更新用に子テーブルも同期ログをとる。
            LocalDatabase db = new LocalDatabase();

            //明示的に削除した明細テーブルの同期ログは書き出しておく
            db.WriteSyncLog("MgrGroupEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, beDelete.Id));
            // The entries are deleted before the header, and the entry sync log uses "MgrGroupId =
            // {id}" so clients drop all of that group's entries. The returned count is for the
            // header row only.
            return ret;
        }

        /// ---------------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報を削除します。</summary>
        /// <param name="id">
        ///		管理グループID</param>
        /// <returns>
        ///		削除結果</returns>
        /// ---------------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteWrapper(int id)
        {
            // 管理グループエントリ情報を削除
            this.DeleteEntry(id);

            // 管理グループ本体情報を削除
            int ret = this.Delete(id);

            // 差分更新用に同期をとる。
            LocalDatabase db = new LocalDatabase();

            //明示的に削除した明細テーブルの同期ログは書き出しておく
            db.WriteSyncLog("MgrGroupEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, id));
            // Follows the same order as the entity overload: entries, then header, then the entry
            // sync log. The result is the header delete count.
            return ret;
        }

        /// ---------------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報を削除します。</summary>
        /// <returns>
        ///		削除結果</returns>
        /// ---------------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteAll()
        {
            // 管理グループエントリ情報を削除
            MgrGroupEntryGateway mgEntryDA = new MgrGroupEntryGateway();
            // The argumentless Delete on the entry gateway is used to clear the entry table before
            // the header table is emptied.
            mgEntryDA.Delete();

            // 管理グループ本体情報を削除
            Database db = new Database();
            // The header table is emptied with a plain DELETE through Database, and the count
            // returned is the number of header rows removed.
            int ret = db.ExecuteCommand(String.Format("DELETE FROM {0}",
                                                      "MgrGroup"));

            // 差分更新用に同期をとる。
            LocalDatabase localdb = new LocalDatabase();

            //明示的に削除した明細テーブルの同期ログは書き出しておく
            var subTableName = "MgrGroupEntry";
            // "Id > 0" and "MgrGroupId > 0" are catch-all criteria, so the sync logs mark every
            // row of both tables as deleted for clients.
            localdb.WriteSyncLog("MgrGroup", SyncCommandType.Delete, string.Format("Id > 0"));
            localdb.WriteSyncLog(subTableName, SyncCommandType.Delete, string.Format("MgrGroupId > 0"));
            
            // The returned value counts header rows only, not the entries removed above.
            return ret;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報を更新します。</summary>
        /// <param name="beUpdate">
        ///		管理グループ情報</param>
        /// <param name="updatedCount">
        ///		更新件数</param>
        /// <returns>
        ///		管理グループ情報</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEMgrGroup UpdateWrapper(BEMgrGroup beUpdate, out int updatedCount)
        {
            // 管理グループエントリ情報を削除
            this.DeleteEntry(beUpdate.Id);

            // 差分更新用に子テーブルも同期をとる。
            LocalDatabase db = new LocalDatabase();

            //明示的に削除した明細テーブルの同期ログは書き出しておく
            db.WriteSyncLog("MgrGroupEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, beUpdate.Id));

            // 管理グループ本体情報を更新
            BEMgrGroup ret = this.Update(beUpdate, out updatedCount);

            // 管理グループエントリ情報を登録
            ret.MgrGroupEntryList.ForEach(
                target =>
                    {
                        // Runs after Update, so entries are stamped with the Id of the returned
                        // object. This is the same Id as beUpdate.Id, because Update returns the
                        // object it was given.
                        target.MgrGroupId = ret.Id;
                    });
            // The update replaces the whole entry set: old rows were deleted and logged above, and
            // the current MgrGroupEntryList is inserted fresh. This happens even if the header
            // update matched no row.
            BatchInsertEntry(ret.MgrGroupEntryList);

            // updatedCount reflects the header update only. Entry deletes and inserts are not
            // counted in it.
            return ret;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報を更新します。</summary>
        /// <param name="beChangeCode">
        ///		管理グループ情報</param>
        /// <param name="updatedCount">
        ///		更新件数</param>
        /// <returns>
        ///		管理グループ情報</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEMgrGroup ChangeCode(BEMgrGroup beChangeCode, out int updatedCount)
        {
            // Only Code, ExtendedCode and UpdateTime change here. Kana, Name and OrgId are left as
            // they are in the table.
            StringBuilder updatePhrase = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(updatePhrase);
            updatePhrase.AppendFormat("UPDATE {0} SET Code = @Code, ExtendedCode = @ExtendedCode, UpdateTime = @UpdateTime",
                                      "MgrGroup");

            // The timestamp is set on the entity first, so the caller sees the same UpdateTime
            // that was written.
            beChangeCode.UpdateTime = DateTime.Now;
            // Parameter sizes 4 and 20 match the Code and ExtendedCode column sizes used by
            // BatchInsert and AppendWherePhrase.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.String, 4, beChangeCode.Code));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 20, beChangeCode.ExtendedCode));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));

            // Adds the row filter on Id, together with its parameter, to the statement the builder
            // was created over.
            whereQuery.Append("Id", beChangeCode.Id);


            Database db = new Database();
            // The statement text and the parameters collected by the builder are run together.
            // updatedCount is the number of rows changed, 0 if no row has that Id.
            updatedCount = db.ExecuteCommand(updatePhrase.ToString(), whereQuery.GetParameterArray());
            //コードが更新されていれば、ローカル側も更新する
            if (updatedCount > 0)
            {
                // A sync log is written only when a row changed, so a miss leaves no log entry.
                LocalDatabase localDb = new LocalDatabase();
                localDb.WriteSyncLog("MgrGroup", SyncCommandType.Update, string.Format(SyncLogFormat, beChangeCode.Id));
            }

            return beChangeCode;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報を更新します。</summary>
        /// <param name="beChangeCode">
        ///		管理グループ情報</param>
        /// <param name="updatedCount">
        ///		更新件数</param>
        /// <returns>
        ///		管理グループ情報</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEMgrGroup ChangeExtendedCode(BEMgrGroup beChangeCode, out int updatedCount)
        {
            // This is the same pattern as ChangeCode, but Code is left untouched.
            StringBuilder updatePhrase = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(updatePhrase);
            updatePhrase.AppendFormat("UPDATE {0} SET ExtendedCode = @ExtendedCode, UpdateTime = @UpdateTime",
                                      "MgrGroup");

            // The timestamp is stored on the entity before it is sent, so the return value carries
            // the written UpdateTime.
            beChangeCode.UpdateTime = DateTime.Now;
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 20, beChangeCode.ExtendedCode));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));

            whereQuery.Append("Id", beChangeCode.Id);


            Database db = new Database();
            // No row with the Id means updatedCount is 0 and no sync log is written below.
            updatedCount = db.ExecuteCommand(updatePhrase.ToString(), whereQuery.GetParameterArray());
            //コードが更新されていれば、ローカル側も更新する
            if (updatedCount > 0)
            {
                LocalDatabase localDb = new LocalDatabase();
                localDb.WriteSyncLog("MgrGroup", SyncCommandType.Update, string.Format(SyncLogFormat, beChangeCode.Id));
            }
            return beChangeCode;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報をデータベースへ登録します。</summary>
        /// <param name="beInsert">
        ///		登録するデータ。</param>
        /// <returns>
        ///		登録データ。</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEMgrGroup Insert(BEMgrGroup beInsert)
        {
            //  登録処理の実行
            MgrGroupGateway mgStatusDA = new MgrGroupGateway();
            // The gateway is marked for download sync before the insert. This is the same setting
            // Delete and Update use on MgrGroupGateway.
            mgStatusDA.SyncType = DataSyncType.Download;

            // An Id of 0 means "not yet assigned", and a fresh value is drawn from DAIdGenerator
            // for MgrGroup. A nonzero Id is inserted as given.
            if (0 == beInsert.Id)
            {
                beInsert.Id = new DAIdGenerator().New("MgrGroup");
            }
            // UpdateTime is set to the local current time on every insert, overwriting whatever
            // the caller had set.
            beInsert.UpdateTime = DateTime.Now;

            // Kana, OrgId and UpdateTime go through the ToDB converters so empty values map to
            // database values. Code, ExtendedCode and Name are passed as they are.
            mgStatusDA.Insert(
                beInsert.Id,
                beInsert.Code,
				beInsert.ExtendedCode,
				TableGateway.ToDBString(beInsert.Kana),
                beInsert.Name,
                TableGateway.ToDBInt(beInsert.OrgId),
                TableGateway.ToDBDateTime(beInsert.UpdateTime));

            return beInsert;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///     管理グループ情報を更新します。</summary>
        /// <param name="beMgrGroup">
        ///     管理グループ情報</param>
        /// <returns>
        ///     管理グループ情報</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEMgrGroup UpdateOrgId(BEMgrGroup beMgrGroup)
        {
            // データベースへ更新
            StringBuilder updatePhrase = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(updatePhrase);

            // Unlike Insert and Update, this statement is built by hand and touches only OrgId and
            // UpdateTime.
            beMgrGroup.UpdateTime = DateTime.Now;
            updatePhrase.AppendFormat("UPDATE {0} SET OrgId = @OrgId, UpdateTime = @UpdateTime",
                                      "MgrGroup");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, beMgrGroup.OrgId));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime",
                                                                      DbType.DateTime,
                                                                      TableGateway.ToDBDateTime(beMgrGroup.UpdateTime)));
            // The Id filter is appended last, after both SET parameters, so the builder adds its
            // WHERE clause to the UPDATE text.
            whereQuery.Append("Id", beMgrGroup.Id);

            int updatedCount = 0;
            Database db = new Database();
            updatedCount = db.ExecuteCommand(updatePhrase.ToString(), whereQuery.GetParameterArray());

            // The header sync log is written only when the update hit a row.
            if (updatedCount > 0)
            {
                // 差分更新用に同期をとる。
                LocalDatabase localDb = new LocalDatabase();
                localDb.WriteSyncLog("MgrGroup", SyncCommandType.Update, string.Format(SyncLogFormat, beMgrGroup.Id));
            }
            return beMgrGroup;
        }
        #endregion

        #region 子テーブルからの取得演算
        /// <summary>
        /// Recursive step of ExpandEntryIdList. It loads the entries of the target groups, adds new
        /// Bu and BuGroup IDs to the shared lists, and recurses on nested groups not yet expanded.
        /// expandedList guards against cycles: if group 1 contains group 2 and group 2 contains
        /// group 1, the second round sees 1 in expandedList and stops.
        /// </summary>
        private void ExpandMgrGroupIdList(List<int> buIdList, List<int> buGroupIdList, List<int> targetMgrGroupIdList, List<int> expandedList, bool byCache)
        {
            // The whole target list goes in as one In-condition, so SelectEntry splits it into
            // chunks when it is long.
            var entryList = this.SelectEntry(
                new BEMgrGroupCondition()
                {
                    IdCollection = targetMgrGroupIdList,
                    IdOperator = WhereQueryOperator.In,
                    ByCache = byCache
                }, false);


            var nextTargetList = new List<int>();
            // The targets are marked expanded before the entries are scanned, so an entry pointing
            // back at one of them is not queued again.
            expandedList.AddRange(targetMgrGroupIdList);

            entryList.ForEach(
                target =>
                {
                    // Each entry counts as exactly one kind, checked in this order: Bu, then
                    // BuGroup, then MgrGroup. An entry with a positive EntryBuId is never looked
                    // at for the other two.
                    if (target.EntryBuId > 0)
                    {
                        if(!buIdList.Contains(target.EntryBuId))
                        {
                            buIdList.Add(target.EntryBuId);
                        }
                    }
                    else if (target.EntryBuGroupId > 0)
                    {
                        if (!buGroupIdList.Contains(target.EntryBuGroupId))
                        {
                            buGroupIdList.Add(target.EntryBuGroupId);
                        }
                    }
                    else if (target.EntryMgrGroupId > 0)
                    {
                        // Only groups not yet expanded are queued. Two entries in the same round
                        // that name the same new group both add it to nextTargetList.
                        if (!expandedList.Contains(target.EntryMgrGroupId))
                        {
                            nextTargetList.Add(target.EntryMgrGroupId);
                        }
                    }
                });


            // Recursion stops when a round finds no new nested group, so the depth is bounded by
            // the number of distinct groups reached.
            if (nextTargetList.Count > 0)
            {
                // 再帰処理によって、さらに拡張する
                this.ExpandMgrGroupIdList(buIdList, buGroupIdList, nextTargetList, expandedList, byCache);
            }
        }


        /// <summary>
        /// Recursive expansion of BuGroups through DABuGroup entries. Bu IDs found are added to
        /// buIdList, and nested BuGroups are followed until none are new. expandedList plays the
        /// same cycle-guard role as in ExpandMgrGroupIdList.
        /// </summary>
        private void ExpandBuGroupIdList(List<int> buIdList, List<int> targetBuGroupIdList, List<int> expandedList, bool byCache)
        {
            var buGroupEntryList = new DABuGroup().SelectEntry(
                new BEBuGroupCondition()
                {
                    IdCollection = targetBuGroupIdList,
                    IdOperator = WhereQueryOperator.In,
                    ByCache = byCache
                }, false);

            // At the top call, targetBuGroupIdList is the caller's buGroupIdList itself. AddRange
            // copies its values into expandedList before any recursion.
            expandedList.AddRange(targetBuGroupIdList);
            var nextTargetCollection = new List<int>();

            buGroupEntryList.ForEach(
                target =>
                {
                    // Bu takes precedence over BuGroup, as in the management group expansion.
                    // Entries with neither set are ignored.
                    if (target.EntryBuId > 0)
                    {
                        if (!buIdList.Contains(target.EntryBuId))
                        {
                            buIdList.Add(target.EntryBuId);
                        }
                    }
                    else if (target.EntryBuGroupId > 0)
                    {
                        // Nested BuGroups found here go only to nextTargetCollection and
                        // expandedList, not into the caller's buGroupIdList.
                        if (!expandedList.Contains(target.EntryBuGroupId))
                        {
                            nextTargetCollection.Add(target.EntryBuGroupId);
                        }
                    }
                }
                );

            // Stops once a round yields no unexpanded BuGroup.
            if (nextTargetCollection.Count > 0)
            {
                // 再帰処理によって、さらに拡張する
                this.ExpandBuGroupIdList(buIdList, nextTargetCollection, expandedList, byCache);
            }
        }


        /// ------------------------------------------------------------------
        /// <summary>
        ///     管理グループのエントリIDを展開します。</summary>
        /// <param name="beMgrGroup">
        ///     管理グループ情報</param>
        /// <param name="buIdList">
        ///     部門IDリスト</param>
        /// <param name="buGroupIdList">
        ///     部門グループIDリスト</param>
        /// <param name="mgrGroupIdList">
        ///     管理グループIDリスト</param>
        /// <param name="expandBuGroup">
        ///     部門グループを展開するかどうか</param>
        /// <param name="byCache">
        ///     キャッシュを使用するかどうか</param>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Find)]
        [TransactionSupport(TransactionMode.Supported)]
        public void ExpandEntryIdList(BEMgrGroup beMgrGroup, List<int> buIdList, List<int> buGroupIdList, List<int> mgrGroupIdList, bool expandBuGroup, bool byCache)
        {
            // 上記で得られたグループ情報を取得
            beMgrGroup.MgrGroupEntryList.ForEach(
                entry =>
                {
                    // The group's own entries are sorted into the three output lists first. These
                    // top-level adds skip the Contains check that the recursive steps use.
                    if (entry.EntryBuId > 0)
                    {
                        buIdList.Add(entry.EntryBuId);
                    }
                    else if (entry.EntryBuGroupId > 0)
                    {
                        buGroupIdList.Add(entry.EntryBuGroupId);
                    }
                    else if (entry.EntryMgrGroupId > 0)
                    {
                        mgrGroupIdList.Add(entry.EntryMgrGroupId);
                    }
                });


            // Nested groups are expanded before BuGroups, so BuGroup IDs found inside nested
            // groups are already in buGroupIdList when the BuGroup expansion runs below.
            if (mgrGroupIdList.Count > 0)
            {
                // 含んでいる管理グループが付帯しているエントリを再起的に取得する
                this.ExpandMgrGroupIdList(buIdList, buGroupIdList, mgrGroupIdList, new List<int>(), byCache);
            }


            // BuGroups are expanded only on request. Without it, buIdList holds just the Bu IDs
            // reached directly or through nested groups.
            if (expandBuGroup && buGroupIdList.Count > 0)
            {
                // 登録時の事であれば、部門グループ経由で部門の依存チェックをする必要がある。
                // 再起的に部門グループを取得する
                this.ExpandBuGroupIdList(buIdList, buGroupIdList, new List<int>(), byCache);
            }
        }
        #endregion

        #region 子テーブルマージ用
        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループを情報に管理グループエントリ情報を追加します。</summary>
        /// <param name="beMgrGroupList">
        ///   管理グループ情報リスト</param>
        /// ------------------------------------------------------------------
        protected virtual void MargeEntry(List<BEMgrGroup> beMgrGroupList, bool withUpdlock, bool byCache)
        {
            // IN句（2000件以上）によるｴﾗｰ回避の為、管理グループを100件ずつにﾌﾞﾛｯｸ分けしておく
            List<List<BEMgrGroup>> blockCollection = new List<List<BEMgrGroup>>();
            // Groups are split into blocks of 100 so each entry query carries at most 100 IDs. For
            // example, 250 groups give blocks of 100, 100 and 50.
            List<BEMgrGroup> block = new List<BEMgrGroup>();
            blockCollection.Add(block);
            beMgrGroupList.ForEach(
                target =>
                    {
                        // A new block starts only when the current one is full, so the first block
                        // is the one created above. An empty input leaves that single empty block.
                        if (block.Count >= 100)
                        {
                            block = new List<BEMgrGroup>();
                            blockCollection.Add(block);
                        }
                        block.Add(target);
                    });


            // ﾌﾞﾛｯｸ単位で管理グループｴﾝﾄﾘｰを取得する
            blockCollection.ForEach(
                targetBlock =>
                {
                    // The empty block that an empty input leaves behind is skipped, so no query
                    // runs with an empty ID list.
                    if (targetBlock.Count == 0)
                    {
                        return;
                    }

                    // 管理グループ条件情報生成
                    BEMgrGroupCondition beCondition = new BEMgrGroupCondition();
                    beCondition.IdOperator = WhereQueryOperator.In;
                    beCondition.ByCache = byCache;
                    targetBlock.ForEach(target =>
                    {
                        beCondition.IdCollection.Add(target.Id);
                    });
                    // One entry query per block, using the lock and cache flags passed from
                    // SelectWrapper.
                    List<BEMgrGroupEntry> blockWholeEntry = this.SelectEntry(beCondition, withUpdlock);

                    // The lookup groups the block's entries by their parent MgrGroupId, so each
                    // group takes its own entries in one step instead of a scan per group.
                    var mgrGroupLookup = blockWholeEntry.ToLookup(target => target.MgrGroupId);
                    targetBlock.ForEach(
                        target =>
                            {
                                // Groups with no entries get none added. Entries are appended, so
                                // any entries already on the object are kept.
                                if (mgrGroupLookup.Contains(target.Id))
                                {
                                    target.MgrGroupEntryList.AddRange(mgrGroupLookup[target.Id]);
                                }
                            });
                });
        }
        #endregion

        #region 子テーブル数抽出用

        /// ------------------------------------------------------------------
        /// <summary>
        ///     管理グループ情報を検索します。</summary>
        /// <param name="type">
        ///     上位区分</param>
        /// <param name="id">
        ///     上位ID</param>
        /// <returns>
        ///     管理グループ数</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int GetContainMasterCount(MgrGroupEntryItemType type, int id)
        {
            // Counts entry rows whose selected reference column equals id, through the gateway's
            // count phrase.
            MgrGroupEntryGateway mgEntryDA = new MgrGroupEntryGateway();


            // SELECT文、WHERE文生成クラスの作成
            StringBuilder selectPhrase = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectPhrase);
            
            selectPhrase.Append(mgEntryDA.SelectCountPhrase);

            // type chooses the reference column, and the parameter name is "@" plus that column.
            // For example, BuGroup gives "EntryBuGroupId = @EntryBuGroupId".
            string itemName = string.Empty;
            switch (type)
            {
                case MgrGroupEntryItemType.Bu:
                    itemName = "EntryBuId";
                    break;
                case MgrGroupEntryItemType.BuGroup:
                    itemName = "EntryBuGroupId";
                    break;
                case MgrGroupEntryItemType.MgrGroup:
                    itemName = "EntryMgrGroupId";
                    break;
            }
            string paraName = "@" + itemName;
            // The WHERE text is written directly after the count phrase, with the builder used
            // only to hold the parameter.
            selectPhrase.AppendFormat(" WHERE {0} = {1}", itemName, paraName);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(paraName, DbType.Int32, id));

            // ExecuteScalar's result is cast straight to int.
            return (int)mgEntryDA.ExecuteScalar(selectPhrase, whereQuery.Parameters);
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///     管理グループ情報を検索します。</summary>
        /// <param name="buIdList">
        ///     部門ID</param>
        /// <returns>
        ///     管理グループ数</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int GetContainMasterCount(List<int> buIdList)
        {
            // An empty list returns 0 without a query.
            if (buIdList.Count == 0)
            {
                return 0;
            }

            // ↓2000件ﾊﾟﾗﾒｰﾀ数制限によるｴﾗｰの為、2000件づつ分割して処理を行う
            int ret = 0;
            // The IDs are counted in chunks of 2000 and the partial counts summed. For example,
            // 4500 IDs give chunks starting at 0, 2000 and 4000.
            for (int i = 0; i < buIdList.Count; i += 2000)
            {
                List<int> tempIdList = null;
                // The last chunk takes what remains: at i = 4000 with 4500 IDs it is 500. When the
                // count is an exact multiple, such as 4000 at i = 2000, this branch takes the full
                // 2000.
                if ((i + 2000) >= buIdList.Count)
                {
                    tempIdList = buIdList.GetRange(i, buIdList.Count - i);
                }
                else
                {
                    tempIdList = buIdList.GetRange(i, 2000);
                }
                ret += GetContainMasterCountCore(tempIdList);
            }

            return ret;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///     管理グループ情報を検索します。</summary>
        /// <param name="buIdList">
        ///     部門ID</param>
        /// <returns>
        ///     管理グループ数</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        private int GetContainMasterCountCore(List<int> buIdList)
        {
            MgrGroupEntryGateway mgEntryDA = new MgrGroupEntryGateway();


            // SELECT文、WHERE文生成クラスの作成
            StringBuilder selectPhrase = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectPhrase);

            selectPhrase.Append(mgEntryDA.SelectCountPhrase);

            // Builds an In-condition on EntryBuId from the list. The single value argument is 0,
            // since the collection supplies the values.
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.In, "EntryBuId", 0, buIdList);

            // The count is the number of entry rows whose EntryBuId is in this chunk.
            return (int)mgEntryDA.ExecuteScalar(selectPhrase, whereQuery.Parameters);
        }

        #endregion

        #region 子テーブル補助メソッド

        /// <summary>
        /// Synchronizes the MgrGroup table together with MgrGroupEntry in one call. NotSupported
        /// keeps this outside any ambient transaction.
        /// </summary>
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.SyncCache)]
        [TransactionSupport(TransactionMode.NotSupported)]
        public virtual int SyncCache()
        {
            var db = new LocalDatabase();
            var tableGateway = new MgrGroupGateway();
            var mgEntryDA = new MgrGroupEntryGateway();
            // Returns whatever LocalDatabase.Synchronize returns for the pair of tables.
            return db.Synchronize(DataSyncType.Download, tableGateway.TableName, mgEntryDA.TableName);
        }


        /// ------------------------------------------------------------------
        /// <summary>
        /// 管理グループ情報を更新します。</summary>
        /// <param name="type">
        /// 種別</param>
        /// <param name="id">
        /// ＩＤ</param>
        /// <param name="mgrId">
        /// 管理会社ID</param>
        /// <returns>
        /// 　無し。</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual void UpdateRefBuBuGroupMgrGroup(MgrGroupEntryItemType type, int id, int mgrId)
        {
            // 該当部門グループを削除する管理グループをチェックする

            if (mgrId == 0)
            {
                // The headers are touched before the entries are deleted, because the UPDATE
                // selects its groups through a subquery on MgrGroupEntry. Deleting first would
                // leave that subquery matching nothing.
                this.UpdateRefMgrGroupHeader(type, id);
                this.DeleteRefBuBuGroupMgrGroupEntry(type, id);
            }
            else
            {
                // With a nonzero mgrId the work is driven by mgrId: every entry pointing at a Bu
                // of that company is loaded through the join query.
                var list = this.SelectEntry(mgrId);

                // The distinct parent group IDs are processed in chunks of 2000, with the distinct
                // list rebuilt for each check. For example, 4500 distinct groups give chunks of
                // 2000, 2000 and 500.
                for (var i = 0; i < list.Select(entry => entry.MgrGroupId).Distinct().ToList().Count; i += 2000)
                {
                    List<int> miniErrorCollection = null;
                    // The final chunk takes the remaining IDs. Any other chunk takes exactly 2000.
                    if (i + 2000 >= list.Select(entry => entry.MgrGroupId).Distinct().ToList().Count)
                    {
                        var mainErrorCollection =
                            list.Select(entry => entry.MgrGroupId)
                            .Distinct()
                            .ToList();
                        miniErrorCollection = mainErrorCollection.GetRange(i, mainErrorCollection.Count - i);
                    }
                    else
                    {
                        var mainErrorCollection =
                            list.Select(entry => entry.MgrGroupId)
                            .Distinct()
                            .ToList();
                        miniErrorCollection = mainErrorCollection.GetRange(i, 2000);
                    }

                    // Each chunk becomes one UPDATE with one parameter per ID. The loop body runs
                    // only when there is at least one ID, so the IN list is never empty.
                    this.UpdateRefMgrGroupHeader(miniErrorCollection);

                }

                // This second pass runs after all headers have been touched. It deletes the
                // entries by their distinct EntryBuId values, chunked the same way.
                for (var i = 0; i < list.Select(entry => entry.EntryBuId).Distinct().ToList().Count ; i += 2000)
                {
                    List<int> miniErrorCollection = null;
                    if (i + 2000 >= list.Select(entry => entry.EntryBuId).Distinct().ToList().Count)
                    {
                        var mainErrorCollection =
                            list.Select(entry => entry.EntryBuId)
                            .Distinct()
                            .ToList();
                        miniErrorCollection = mainErrorCollection.GetRange(i, mainErrorCollection.Count - i);
                    }
                    else
                    {
                        var mainErrorCollection =
                            list.Select(entry => entry.EntryBuId)
                            .Distinct()
                            .ToList();
                        miniErrorCollection = mainErrorCollection.GetRange(i, 2000);
                    }

                    // Deletes every MgrGroupEntry row whose EntryBuId is in this chunk, including
                    // rows in groups outside the loaded list.
                    this.DeleteRefBuBuGroupMgrGroupEntry(miniErrorCollection);

                }
            }
        }

        /// ------------------------------------------------------------------
        /// <summary>
        /// 管理グループ情報を更新します。</summary>
        /// <param name="type">
        /// 種別</param>
        /// <param name="id">
        /// ＩＤ</param>
        /// <returns>
        /// 　無し。</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        private void UpdateRefMgrGroupHeader(MgrGroupEntryItemType type, int id)
        {
            StringBuilder updatePhrase = new StringBuilder();
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // Stamps UpdateTime on every group that has at least one entry referencing id in the
            // column picked by type. Each such group is updated once, however many matching
            // entries it has.
            updatePhrase.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", "MgrGroup");
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            // The groups are found by an IN subquery on MgrGroupEntry, so this has to run while
            // those entry rows still exist.
            updatePhrase.Append(" WHERE Id IN(");
            updatePhrase.AppendFormat("SELECT MgrGroupId FROM {0}", "MgrGroupEntry");
            updatePhrase.Append(" WHERE ");

            string itemName = string.Empty;
            switch (type)
            {
                case MgrGroupEntryItemType.Bu:
                    itemName = "EntryBuId";
                    break;
                case MgrGroupEntryItemType.BuGroup:
                    itemName = "EntryBuGroupId";
                    break;
                case MgrGroupEntryItemType.MgrGroup:
                    itemName = "EntryMgrGroupId";
                    break;
            }
            string paraName = "@" + itemName;
            // The parameter is named after the column, giving for example "EntryBuId = @EntryBuId"
            // for a Bu. The closing parenthesis ends the subquery.
            updatePhrase.AppendFormat("{0} = {1}", itemName, paraName);
            updatePhrase.Append(")");
            paramList.Add(DatabaseFactory.CreateParameter(paraName, DbType.Int32, id));

            Database db = new Database();
            // The affected-row count is ignored, and no sync log is written here.
            db.ExecuteCommand(updatePhrase.ToString(), paramList.ToArray());
        }

        /// ------------------------------------------------------------------
        /// <summary>
        /// 管理グループ情報を更新します。</summary>
        /// <returns>
        /// 　無し。</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        private void UpdateRefMgrGroupHeader(List<int> mgrGroupIdList)
        {
            StringBuilder updatePhrase = new StringBuilder();
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            updatePhrase.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", "MgrGroup");
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            // One numbered parameter is appended per ID, comma-separated. For example, three IDs
            // give "IN(@MgrGroupId0,@MgrGroupId1,@MgrGroupId2)".
            updatePhrase.Append(" WHERE Id IN(");

            for (int i = 0; i < mgrGroupIdList.Count; i++)
            {
                if (i != 0)
                {
                    updatePhrase.Append(",");
                }

                // The index suffix keeps each parameter name unique within the statement. This is
                // why callers cap each list at 2000 IDs.
                string paraName = string.Format("@MgrGroupId{0}", i);

                updatePhrase.Append(paraName);
                paramList.Add(DatabaseFactory.CreateParameter(paraName, DbType.Int32, mgrGroupIdList[i]));
            }

            // The parameter list holds @UpdateTime plus one entry per ID, so 2000 IDs make 2001
            // parameters.
            updatePhrase.Append(")");

            Database db = new Database();
            db.ExecuteCommand(updatePhrase.ToString(), paramList.ToArray());
        }
        #endregion

        #region 子テーブル削除・更新

        /// ------------------------------------------------------------------
        /// <summary>
        /// 管理グループエントリ情報を削除します。</summary>
        /// <param name="type">
        /// 種別</param>
        /// <param name="id">
        /// ＩＤ</param>
        /// <returns>
        /// 　無し。</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        private void DeleteRefBuBuGroupMgrGroupEntry(MgrGroupEntryItemType type, int id)
        {
            StringBuilder updatePhrase = new StringBuilder();
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // Removes every entry that references id in the column picked by type, across all
            // groups.
            updatePhrase.AppendFormat("DELETE FROM {0}", "MgrGroupEntry");
            updatePhrase.Append(" WHERE ");

            string itemName = string.Empty;
            switch (type)
            {
                case MgrGroupEntryItemType.Bu:
                    itemName = "EntryBuId";
                    break;
                case MgrGroupEntryItemType.BuGroup:
                    itemName = "EntryBuGroupId";
                    break;
                case MgrGroupEntryItemType.MgrGroup:
                    itemName = "EntryMgrGroupId";
                    break;
            }
            // The parameter name is derived from the column, as in UpdateRefMgrGroupHeader. For
            // example, "EntryMgrGroupId = @EntryMgrGroupId" for a nested group.
            string paraName = "@" + itemName;
            updatePhrase.AppendFormat("{0} = {1}", itemName, paraName);
            paramList.Add(DatabaseFactory.CreateParameter(paraName, DbType.Int32, id));

            Database db = new Database();
            db.ExecuteCommand(updatePhrase.ToString(), paramList.ToArray());
        }

        /// ------------------------------------------------------------------
        /// <summary>
        /// 管理グループエントリ情報を削除します。</summary>
        /// <param name="idList">
        /// 部門IDリスト</param>
        /// <returns>
        /// 　無し。</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        private void DeleteRefBuBuGroupMgrGroupEntry(List<int> idList)
        {
            StringBuilder updatePhrase = new StringBuilder();
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // Deletes entries whose EntryBuId is in the given list, with one numbered parameter
            // per ID. Callers pass chunks of at most 2000.
            updatePhrase.AppendFormat("DELETE FROM {0} WHERE {1} IN (",
                "MgrGroupEntry", "EntryBuId");

            for (int i = 0; i < idList.Count; i++)
            {
                if (i != 0)
                {
                    updatePhrase.Append(",");
                }

                // Names run "@EntryBuId0", "@EntryBuId1" and so on, and each is paired with its
                // value.
                string paraName = string.Format("@{0}{1}", "EntryBuId", i);

                updatePhrase.Append(paraName);
                paramList.Add(DatabaseFactory.CreateParameter(paraName, DbType.Int32, idList[i]));
            }

            updatePhrase.Append(")");

            Database db = new Database();
            db.ExecuteCommand(updatePhrase.ToString(), paramList.ToArray());
        }

        /// ------------------------------------------------------------------
        /// <summary>
        /// 管理グループ情報を更新します。</summary>
        /// <param name="type">
        /// 種別</param>
        /// <param name="mgrId">
        /// 管理会社ID</param>
        /// <returns>
        /// 　無し。</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual void UpdateAllRefBuBuGroup(MgrGroupEntryItemType type, int mgrId)
        {
            // 親を更新
            this.UpdateAllRefBuBuGroupHeader(type, mgrId);

            // 子を削除
            this.DeleteAllRefBuBuGroup(type, mgrId);
        }

        /// ------------------------------------------------------------------
        /// <summary>
        /// 管理グループ情報を更新します。</summary>
        /// <param name="type">
        /// 種別</param>
        /// <param name="mgrId">
        /// 管理会社ID</param>
        /// <returns>
        /// 　無し。</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        private void UpdateAllRefBuBuGroupHeader(MgrGroupEntryItemType type, int mgrId)
        {
            StringBuilder updatePhrase = new StringBuilder();
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            updatePhrase.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", "MgrGroup");
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            // UpdateAllRefBuBuGroup calls this before DeleteAllRefBuBuGroup, because the subquery
            // here finds groups through the entry rows that the delete removes.
            updatePhrase.Append(" WHERE Id IN(");
            updatePhrase.AppendFormat("SELECT MgrGroupId FROM {0}", "MgrGroupEntry");
            updatePhrase.Append(" WHERE ");

            switch (type)
            {
                case MgrGroupEntryItemType.Bu:
                    // For Bu, only entries whose Bu belongs to mgrId and has DELETABLE = 1 select
                    // their groups.
                    updatePhrase.Append("EntryBuId IS NOT NULL AND EXISTS (SELECT Id FROM Bu WHERE Id = EntryBuId AND MgrId = @MgrId AND DELETABLE = 1)");
                    break;
                case MgrGroupEntryItemType.BuGroup:
                    // For BuGroup, the filter is only on the BuGroup's MgrId, with no deletable
                    // flag.
                    updatePhrase.Append("EntryBuGroupId IS NOT NULL AND EXISTS (SELECT Id FROM BuGroup WHERE Id = EntryBuGroupId AND MgrId = @MgrId)");
                    break;
            }

            updatePhrase.Append(")");
            paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));

            Database db = new Database();
            db.ExecuteCommand(updatePhrase.ToString(), paramList.ToArray());
        }

        /// ------------------------------------------------------------------
        /// <summary>
        /// 管理グループエントリ情報を削除します。</summary>
        /// <param name="type">
        /// 種別</param>
        /// <param name="mgrId">
        /// 管理会社ID</param>
        /// <returns>
        /// 　無し。</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        private void DeleteAllRefBuBuGroup(MgrGroupEntryItemType type, int mgrId)
        {
            StringBuilder updatePhrase = new StringBuilder();
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            updatePhrase.AppendFormat("DELETE FROM {0}", "MgrGroupEntry");
            updatePhrase.Append(" WHERE ");

            // Uses the same Bu and BuGroup filters as the header update, so the rows deleted here
            // are the ones that caused their groups to be touched. For the MgrGroup type, no
            // condition text is appended.
            switch (type)
            {
                case MgrGroupEntryItemType.Bu:
                    updatePhrase.Append("EntryBuId IS NOT NULL AND EXISTS (SELECT Id FROM Bu WHERE Id = EntryBuId AND MgrId = @MgrId AND DELETABLE = 1)");
                    break;
                case MgrGroupEntryItemType.BuGroup:
                    updatePhrase.Append("EntryBuGroupId IS NOT NULL AND EXISTS (SELECT Id FROM BuGroup WHERE Id = EntryBuGroupId AND MgrId = @MgrId)");
                    break;
                case MgrGroupEntryItemType.MgrGroup:
                    // なし
                    break;
            }

            // @MgrId is added whatever the type, matching the filters above.
            paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));

            Database db = new Database();
            db.ExecuteCommand(updatePhrase.ToString(), paramList.ToArray());
        }

        #endregion

        #region クライアント 同期ログの書き込み メソッド
        /// ------------------------------------------------------------------
        /// <summary>
        /// 管理グループ子情報のクライアント同期ログを書き出します。</summary>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.SyncCache)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual void WriteSyncLog_ModifyEntry()
        {
            LocalDatabase localDb = new LocalDatabase();
            // "MgrGroupId > 0" and "Id > 0" cover every row, so clients refresh both tables
            // completely. No database rows change here.
            localDb.WriteSyncLog("MgrGroupEntry", SyncCommandType.Update, "MgrGroupId > 0");
            localDb.WriteSyncLog("MgrGroup", SyncCommandType.Update, "Id > 0");
        }
        #endregion

        #region バッチ系Insert

        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報をデータベースへ登録します。</summary>
        /// <param name="beInsertList">
        ///		登録データ。</param>
        /// <returns>
        ///		登録結果リスト。</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEMgrGroup> BatchInsert(List<BEMgrGroup> beInsertList)
        {
            // A null or empty list returns a new empty list without drawing IDs or touching the
            // database.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BEMgrGroup>();
            }

            //登録処理の実行
            List<BatchCommandData<BEMgrGroup>> commandDataList = new List<BatchCommandData<BEMgrGroup>>()
            {
				new BatchCommandData<BEMgrGroup>("Id", DbType.Int32, null, mgrGroup => mgrGroup.Id),
				new BatchCommandData<BEMgrGroup>("Code", DbType.StringFixedLength, 4, mgrGroup => mgrGroup.Code),
				new BatchCommandData<BEMgrGroup>("ExtendedCode", DbType.String, 20, mgrGroup => mgrGroup.ExtendedCode),
				new BatchCommandData<BEMgrGroup>("Kana", DbType.String, 5, mgrGroup => TableGateway.ToDBString(mgrGroup.Kana)),
                new BatchCommandData<BEMgrGroup>("Name", DbType.String, 40, mgrGroup => mgrGroup.Name),
                new BatchCommandData<BEMgrGroup>("OrgId", DbType.Int32, null,  mgrGroup => TableGateway.ToDBInt(mgrGroup.OrgId)),
                new BatchCommandData<BEMgrGroup>("UpdateTime", DbType.DateTime, null, mgrGroup => TableGateway.ToDBDateTime(mgrGroup.UpdateTime))
            };

            // Each inserted row contributes an "Id = {id}" criterion, which the command collects
            // in Criterias for the sync log.
            Func<BEMgrGroup, string> syncLogCaster = mgrGroup => string.Format(SyncLogFormat, mgrGroup.Id);

            // Only rows still holding Id 0 need new IDs. For example, five rows of which two have
            // Id 0 reserve two values.
            int addCount = beInsertList.Count(target => target.Id == 0);
            // The IDs are reserved in one generator call, and the returned value is handed to the
            // command as nextCode.
            int nextCode = new DAIdGenerator().New("MgrGroup", addCount);

            // Rows are written in blocks of BatchInsertBlockCount using the column list above. The
            // column sizes match the single-row parameters and the search filters.
            BatchInsertCommand<BEMgrGroup> batchCommand = new BatchInsertCommand<BEMgrGroup>("MgrGroup", BatchInsertBlockCount,
                commandDataList, syncLogCaster, nextCode);

            int result = batchCommand.Execute(beInsertList);
            // The sync log is written once for the whole batch, and only when at least one row was
            // inserted.
            if (result > 0)
            {
                LocalDatabase localDatabase = new LocalDatabase();
                localDatabase.WriteSyncLog("MgrGroup", SyncCommandType.Insert, batchCommand.Criterias);
            }

            // Returns the caller's list of the same objects.
            return beInsertList;
        }
        #endregion

        #region バッチ系Update
        /// ------------------------------------------------------------------
        /// <summary>
        ///     IDataReader内のカレントレコードを管理グループオブジェクトに変換します。</summary>
        /// <param name="reader">
        ///     IDataReaderレコード</param>
        /// <returns>
        ///     管理グループ情報</returns>
        /// ------------------------------------------------------------------
        protected static BEMgrGroup CreateFromReader(IDataReader reader)
        {
            // 新規管理グループ作成
            BEMgrGroup entity = new BEMgrGroup();

            // Header columns are read by position in MgrGroupGateway.SelectPhrase order: Id, Code,
            // ExtendedCode, Kana, Name, OrgId and UpdateTime. Id alone uses GetInt32, so it must
            // not be NULL.
            int index = 0;
            entity.Id = reader.GetInt32(index++);
            entity.Code = TableGateway.FromDBString(reader, index++);
            entity.ExtendedCode = TableGateway.FromDBString(reader, index++);
            entity.Kana = TableGateway.FromDBString(reader, index++);
            entity.Name = TableGateway.FromDBString(reader, index++);
            entity.OrgId = TableGateway.FromDBInt(reader, index++);
            entity.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

            return entity;
        }

        /// <summary>
        ///     Where句へ管理グループ条件フィールドを追加します。
        /// </summary>
        /// <param name="whereQuery">WHERE句引数生成クラス</param>
        /// <param name="beCondition">管理グループ条件</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEMgrGroupCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }
            // Each helper adds its clause only as far as the condition's operator for that field
            // calls for. Id, Code, ExtendedCode and Name can combine in one WHERE clause.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            // Code is sized 4 and passes an extra false flag. ExtendedCode and Name use the sizes
            // 20 and 40 with the helper's default for that flag.
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 4, false);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.ExtendedCodeOperator, "ExtendedCode", beCondition.ExtendedCode, beCondition.ExtendedCodeCollection, 20);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 40);
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報を検索します。</summary>
        /// <param name="beCondition">
        ///		検索条件</param>
        /// <returns>
        ///		管理グループ情報</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEMgrGroup> Select(BEMgrGroupCondition beCondition, bool withUpdlock)
        {
            List<BEMgrGroup> ret = new List<BEMgrGroup>();

            MgrGroupGateway mgStatusDA = new MgrGroupGateway();

            // SELECT文、WHERE文生成クラスの作成
            StringBuilder selectPhrase = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectPhrase);
            // ByCache switches reading to the LocalDatabase, so the same statement text runs
            // against the cache.
            if (beCondition != null && beCondition.ByCache)
            {
                mgStatusDA.DatabaseReader = new LocalDatabase();
            }

            // SELECT文の生成
            selectPhrase.Append(mgStatusDA.SelectPhrase);
            // The SQL Server hint sits before the WHERE and ORDER BY text, and the PostgreSQL hint
            // is appended after both at the end.
            if (withUpdlock)
            {
                selectPhrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // WHERE文の生成
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // ソートフィールド
            List<string> sortField = new List<string>();
            // A null condition sorts by Code. Any OrderBy value other than Code or Kana leaves
            // sortField empty, so no ORDER BY is added.
            switch (beCondition == null ? BEMgrGroupCondition.OrderByType.Code : beCondition.OrderBy) {
                case BEMgrGroupCondition.OrderByType.Code:
                    sortField.AddRange(new []{"Code"});
                    break;
                case BEMgrGroupCondition.OrderByType.Kana:
                    sortField.AddRange(new[] { "Kana" });
                    break;
                
            }

            if (sortField.Count > 0) {
                // Ascending when there is no condition or OrderByDirection is true, and descending
                // otherwise.
                bool asc = beCondition == null || beCondition.OrderByDirection == true;
                StringBuilder tempStr = new StringBuilder();
                tempStr.Append(" ORDER BY ");
                bool byCache = (beCondition == null) ? false : beCondition.ByCache;
                // Each sort column is rendered by DatabaseFactory.GetOrderbyColumn with the
                // direction and cache flag, then joined with ", ". Code ascending yields one ORDER
                // BY term.
                tempStr.Append(string.Join(", ", sortField.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, asc, byCache)).ToArray()));
                selectPhrase.Append(tempStr.ToString());
            }


            // Appended after ORDER BY, so the PostgreSQL hint is the last text in the statement.
            if (withUpdlock)
            {
                selectPhrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = mgStatusDA.ExecuteReader(selectPhrase, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    ret.Add(CreateFromReader(reader));
                }
            }

            return ret;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報を検索します。</summary>
        /// <param name="beCondition">
        ///		検索条件</param>
        /// <returns>
        ///		管理グループ情報</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(BEMgrGroupCondition beCondition)
        {
            MgrGroupGateway mgStatusDA = new MgrGroupGateway();


            // SELECT文、WHERE文生成クラスの作成
            StringBuilder selectPhrase = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectPhrase);
            if (beCondition != null && beCondition.ByCache)
            {
                mgStatusDA.DatabaseReader = new LocalDatabase();
            }


            // SELECT文の生成
            selectPhrase.Append(mgStatusDA.SelectCountPhrase);

            // WHERE文の生成
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // Counts rows matching the same filters as Select, ignoring sort order and locks. The
            // scalar is cast to int.
            return (int)mgStatusDA.ExecuteScalar(selectPhrase, whereQuery.Parameters);
        }

		/// ------------------------------------------------------------------
		/// <summary>
		///		管理グループ情報を削除します。</summary>
		/// <param name="beDelete">
		///		管理グループ情報</param>
		/// <returns>
		///		削除結果</returns>
		/// ------------------------------------------------------------------
		[MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Delete(BEMgrGroup beDelete)
		{
			MgrGroupGateway mgStatusDA = new MgrGroupGateway();
			// The gateway is set for download sync before deleting. Entries are not touched, so
			// DeleteWrapper clears them first.
			mgStatusDA.SyncType = DataSyncType.Download;
			return mgStatusDA.Delete(beDelete.Id);
		}

		/// ------------------------------------------------------------------
		/// <summary>
		///		管理グループ情報を削除します。</summary>
		/// <param name="id">
		///		管理グループID</param>
		/// <returns>
		///		削除結果</returns>
		/// ------------------------------------------------------------------
		[MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Delete(int id)
		{
			MgrGroupGateway mgStatusDA = new MgrGroupGateway();
			// Same as the entity overload, keyed by ID alone.
			mgStatusDA.SyncType = DataSyncType.Download;
			return mgStatusDA.Delete(id);
		}
        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報を更新します。</summary>
        /// <param name="beUpdate">
        ///		管理グループ情報</param>
        /// <param name="updatedCount">
        ///		更新件数</param>
        /// <returns>
        ///		管理グループ情報</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEMgrGroup Update(BEMgrGroup beUpdate, out int updatedCount)
        {
            // 管理グループをデータベースへ更新
            MgrGroupGateway mgStatusDA = new MgrGroupGateway();
            mgStatusDA.SyncType = DataSyncType.Download;

                // The timestamp is stamped on the object before writing, so the returned object
                // matches the stored row.
                beUpdate.UpdateTime = DateTime.Now;
                // All header columns are written from the object. updatedCount is the gateway's
                // result, 0 when no row has the Id.
                updatedCount = mgStatusDA.Update(
                    beUpdate.Id,
                    beUpdate.Code,
					beUpdate.ExtendedCode,
                    TableGateway.ToDBString(beUpdate.Kana),
                    beUpdate.Name,
                    TableGateway.ToDBInt(beUpdate.OrgId),
                    TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループ情報をキャッシュと同期します。</summary>
        /// <param name="subTableNames">
        ///		同期する子テーブル名</param>
        /// <returns>
        ///		同期結果</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.SyncCache)]
        [TransactionSupport(TransactionMode.NotSupported)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            var db = new LocalDatabase();
            var tableGateway = new MgrGroupGateway();
            // Unlike the argumentless SyncCache, the caller chooses which child tables to
            // synchronize along with MgrGroup.
            return db.Synchronize(DataSyncType.Download, tableGateway.TableName, subTableNames);
        }
        #endregion

        #region バッチ系UpdateOrgId
        /// ------------------------------------------------------------------
        /// <summary>
        ///     管理グループ情報を更新します。</summary>
        /// <param name="beUpdateList">
        ///     管理グループ情報リスト</param>
        /// <returns>
        ///     管理グループ情報リスト</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEMgrGroup> BatchUpdateOrgId(List<BEMgrGroup> beUpdateList)
        {
            // A null or empty list returns a new empty list without any database work.
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                return new List<BEMgrGroup>();
            }

            // データベースへ更新
            List<BatchCommandData<BEMgrGroup>> commandDataList = new List<BatchCommandData<BEMgrGroup>>()
            {
                new BatchCommandData<BEMgrGroup>("OrgId", DbType.Int32, null, mgrGroup => TableGateway.ToDBInt(mgrGroup.OrgId)),
                new BatchCommandData<BEMgrGroup>("UpdateTime",  DbType.DateTime, null, mgrGroup => TableGateway.ToDBDateTime(mgrGroup.UpdateTime)),
            };
            // Rows are matched on Id. Only OrgId and the object's existing UpdateTime are set, and
            // UpdateTime is not restamped here.
            List<BatchCommandData<BEMgrGroup>> whereDataList = new List<BatchCommandData<BEMgrGroup>>()
            {
                new BatchCommandData<BEMgrGroup>("Id", DbType.Int32, null, mgrGroup => mgrGroup.Id),
            };

            // Each updated row contributes an "Id = {id}" criterion for the batch sync log.
            Func<BEMgrGroup, string> syncLogCaster = mgStatus => string.Format(SyncLogFormat, mgStatus.Id);

            // 更新処理に対する同期ログ書き込みの処理
            BatchUpdateCommand<BEMgrGroup> batchCommand = new BatchUpdateCommand<BEMgrGroup>("MgrGroup", BatchUpdateOrgIdBlockCount,
                commandDataList, syncLogCaster, whereDataList);

            // The update runs in blocks of BatchUpdateOrgIdBlockCount rows, and the sync log is
            // written only if some row changed.
            int result = batchCommand.Execute(beUpdateList);
            if (result > 0)
            {
                LocalDatabase localDatabase = new LocalDatabase();
                localDatabase.WriteSyncLog("MgrGroup", SyncCommandType.Update, batchCommand.Criterias);
            }

            // Returns the caller's list unchanged.
            return beUpdateList;
        }
        #endregion

        #region エントリ系BatchInsert
        /// ------------------------------------------------------------------
        /// <summary>
        ///		管理グループエントリ情報をデータベースへ登録します。</summary>
        /// <param name="beInsertList">
        ///		登録データ。</param>
        /// <returns>
        ///		登録件数。</returns>
        /// ------------------------------------------------------------------
        [MethodException(TORMETO.BaseFramework.ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchInsertEntry(List<BEMgrGroupEntry> beInsertList)
        {
            // Returns 0 for null or empty input. InsertWrapper and UpdateWrapper rely on this when
            // a group has no entries.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return 0;
            }

            //登録処理の実行
            List<BatchCommandData<BEMgrGroupEntry>> commandDataList = new List<BatchCommandData<BEMgrGroupEntry>>()
            {
				new BatchCommandData<BEMgrGroupEntry>("MgrGroupId", DbType.Int32, null, mgrGroupEntry => mgrGroupEntry.MgrGroupId),
				new BatchCommandData<BEMgrGroupEntry>("EntryBuId", DbType.Int32, null, mgrGroupEntry => TableGateway.ToDBInt(mgrGroupEntry.EntryBuId)),
				new BatchCommandData<BEMgrGroupEntry>("EntryBuGroupId", DbType.Int32, null, mgrGroupEntry => TableGateway.ToDBInt(mgrGroupEntry.EntryBuGroupId)),
				new BatchCommandData<BEMgrGroupEntry>("EntryMgrGroupId", DbType.Int32, null, mgrGroupEntry => TableGateway.ToDBInt(mgrGroupEntry.EntryMgrGroupId))
            };

            // Criteria are keyed by parent group, so a group with three entries contributes
            // "MgrGroupId = {id}" for each of its rows.
            Func<BEMgrGroupEntry, string> syncLogCaster =  mgrGroupEntry => string.Format(SyncLogEntryFormat, mgrGroupEntry.MgrGroupId);

            // nextCode is 0 because entry rows carry no generated ID. Blocks hold
            // BatchInsertEntryMaxCount rows.
            BatchInsertCommand<BEMgrGroupEntry> batchCommand = new BatchInsertCommand<BEMgrGroupEntry>("MgrGroupEntry", BatchInsertEntryMaxCount,
                commandDataList, syncLogCaster, 0);

            int result = batchCommand.Execute(beInsertList);
            if (result > 0)
            {
                LocalDatabase localDatabase = new LocalDatabase();
                localDatabase.WriteSyncLog("MgrGroupEntry", SyncCommandType.Insert, batchCommand.Criterias);
            }

            // Unlike BatchInsert, this returns the number of inserted rows, not the list.
            return result;
        }

        #endregion

        #endregion
	}
}
