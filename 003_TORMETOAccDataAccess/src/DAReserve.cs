/*
 * Reads and writes reservation slips kept in three tables: a header table, a line table keyed by
 * ReserveId and LineNumber, and a user table keyed by ReserveId and AreaUserId. SelectWrapper
 * loads headers with Select and then attaches lines and users through MargeEntry, while
 * BatchInsertWrapper, UpdateWrapper and DeleteWrapper coordinate header and child writes in a
 * fixed order. Child-table changes are recorded with LocalDatabase.WriteSyncLog using criteria
 * strings built from SyncLogEntryFormat or SyncLogFormat; the single-row header methods instead
 * set the gateway's SyncType to DataAccess. A second group of methods reacts to changed or removed
 * master records by nulling reference columns on lines and refreshing header UpdateTime, sending
 * the ids in chunks of 2000 parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 予約伝票のデータアクセスコンポーネント
    /// </summary>
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    [ExceptionContext(DAReserve.Info, DAReserve.ErrCode, ServerLayerType.DataAccess)]
    internal class DAReserve : ContextBoundObject
    {
        //ここから追加
        /// <summary>
        /// まとめて操作するときの件数。
        /// </summary>
        private const int MaxCount = 10;
        //ここまで追加

        #region 定数
        private const string SyncLogEntryFormat = "ReserveId = {0}";
        /// <summary>
        /// Criteria format for header rows, keyed by Id; SyncLogEntryFormat above is the matching
        /// format for line and user rows, keyed by ReserveId. For slip 42 the header is logged as
        /// "Id = 42" and its children as "ReserveId = 42".
        /// </summary>
        private const string SyncLogFormat = "Id = {0}";
        //ここから追加
        /// <summary>
        /// 文脈の定義
        /// </summary>
        internal const string Info = "予約伝票";
        /// <summary>
        /// Info and ErrCode are the arguments of the ExceptionContext attribute on this class, so
        /// they have to stay compile-time constants; C# only accepts constant expressions as
        /// attribute arguments.
        /// </summary>
        internal const string ErrCode = "DARSV";
        
        //ここまで追加
        #endregion

        #region 汎用処理

        #region マージ
        //ここから追加
        /// <summary>
        /// マージ
        /// </summary>
        /// <param name="beReserveList">予約リスト</param>
        /// <param name="beCondition">条件エンティティ</param>
        /// <param name="withUpdlock">ロックするかどうか</param>
        private void MargeEntry(List<BEReserve> beReserveList, BEReserveCondition beCondition, bool withUpdlock)
        {
            // 明細取得
            List<BEReserveEntry> beReserveEntryList = SelectEntry(beCondition, withUpdlock);

            // ユーザ取得
            List<BEReserveUser> beReserveUserList = SelectUser(beCondition, withUpdlock);

            // 取得
            beReserveList.ForEach((target) =>
            {
                // 明細取得
                beReserveEntryList.ForEach((beReserveEntry) =>
                {
                    // 一致したら追加
                    if (target.Id == beReserveEntry.ReserveId)
                    {
                        // MargeEntry matches children to headers with a nested scan, comparing
                        // every header in beReserveList against every fetched line and then every
                        // fetched user, so the work grows with headers times child rows.
                        // SelectWrapper passes the whole header list on each block call; headers
                        // outside the current Id block find no matches because SelectEntry and
                        // SelectUser were filtered to that block.
                        target.DataList.Add(beReserveEntry);
                        // SetEntryLineNumber runs again after each appended line, so it sees
                        // DataList as it grows; lines arrive in the order SelectEntry returned
                        // them, which is ascending LineNumber when the condition's
                        // OrderByDirection is true.
                        target.SetEntryLineNumber();
                    }
                });

                // ユーザ取得
                beReserveUserList.ForEach((beReserveUser) =>
                {
                    // 一致したら追加
                    if (target.Id == beReserveUser.ReserveId)
                    {
                        // Users are appended in the order SelectUser returned them; that query has
                        // no ORDER BY, so the order within ReserveUserList is whatever the
                        // database yields.
                        target.ReserveUserList.Add(beReserveUser);
                    }
                });
            }); //ここまで追加
        }

        #endregion

        #region 一括削除
        /// <summary>
        /// 一括削除を行います
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void BatchDelete()
        {
            // Empties the three tables with unconditional DELETE statements, users and lines
            // before headers, so at no step is a child row left pointing at a header that is
            // already gone.
            string query = string.Empty;

            //ここから追加
            Database db = new Database();

            query = string.Format("DELETE FROM {0}", ReserveUserGateway.TableMap.Name);
            db.ExecuteCommand(query);

            query = string.Format("DELETE FROM {0}", ReserveEntryGateway.TableMap.Name);
            db.ExecuteCommand(query);

            // The header table is cleared last, after both child tables.
            query = string.Format("DELETE FROM {0}", ReserveGateway.TableMap.Name);
            db.ExecuteCommand(query);

            // The sync log is written only after all three DELETEs have run, so an exception from
            // any DELETE leaves no log entry. The criteria match every positive key rather than
            // listing ids, so the client copy is told to drop whole tables.
            LocalDatabase localDb = new LocalDatabase();
            localDb.WriteSyncLog(ReserveUserGateway.TableMap.Name, SyncCommandType.Delete, "ReserveId > 0");
            localDb.WriteSyncLog(ReserveEntryGateway.TableMap.Name, SyncCommandType.Delete, "ReserveId > 0");
            localDb.WriteSyncLog(ReserveGateway.TableMap.Name, SyncCommandType.Delete, "Id > 0");
            //ここまで追加
        }

        #endregion

        #region ログオン事業所指定による一括削除
        /// <summary>
        /// ログオン事業所を指定した一括削除を行います。
        /// </summary>
        public virtual void BatchDeleteByMgr(int mgrId)
        {
            string query = string.Empty;


            //ここから追加
            Database db = new Database();

            // This array is shared by the three DELETE statements below; the SELECT that gathers
            // ids creates a separate parameter object of its own.
            IDbDataParameter[] paramsArray = 
            {
                DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId),
            };

            // 同期ログ用に、削除する予約のIdを先に取得
            List<string> entryCriterias = new List<string>();
            // Ids must be read before anything is deleted: once the headers are gone, the
            // ReserveId values for the child sync criteria could no longer be found. If headers 5
            // and 9 have this MgrId, the list becomes "ReserveId = 5" and "ReserveId = 9".
            query = string.Format("SELECT Id FROM {0} WHERE MgrId = @MgrId", ReserveGateway.TableMap.Name);
            using (IDataReader reader = db.ExecuteReader(query, new IDbDataParameter[] { DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId) }))
            {
                while (reader.Read())
                {
                    // Column 0 is the Id selected above; FromDBInt reads it through the
                    // TableGateway helper rather than a typed getter.
                    entryCriterias.Add(string.Format(SyncLogEntryFormat, TableGateway.FromDBInt(reader, 0)));
                }
            }

            // Child rows are selected through a subquery on the header's MgrId, so these child
            // DELETEs must run before the header DELETE at the end; afterwards the subquery would
            // match nothing and the children would stay. Headers whose MgrId is NULL are not
            // matched.
            query = string.Format("DELETE FROM {0} WHERE ReserveId IN (SELECT Id FROM {1} WHERE MgrId IS NOT NULL AND MgrId = @MgrId)", ReserveUserGateway.TableMap.Name, ReserveGateway.TableMap.Name);
            db.ExecuteCommand(query, paramsArray);

            query = string.Format("DELETE FROM {0} WHERE ReserveId IN (SELECT Id FROM {1} WHERE MgrId IS NOT NULL AND MgrId = @MgrId)", ReserveEntryGateway.TableMap.Name,ReserveGateway.TableMap.Name);
            db.ExecuteCommand(query, paramsArray);

            // Headers are removed last, once no child row refers to them.
            query = string.Format("DELETE FROM {0} WHERE MgrId = @MgrId", ReserveGateway.TableMap.Name);
            db.ExecuteCommand(query, paramsArray);

            // The child tables get one criteria per collected id, while the header table gets a
            // single criteria built from mgrId itself; if no header matched, entryCriterias is
            // empty and the child logs are called with an empty list.
            LocalDatabase localDb = new LocalDatabase();
            localDb.WriteSyncLog(ReserveUserGateway.TableMap.Name, SyncCommandType.Delete, entryCriterias);
            localDb.WriteSyncLog(ReserveEntryGateway.TableMap.Name, SyncCommandType.Delete, entryCriterias);
            localDb.WriteSyncLog(ReserveGateway.TableMap.Name, SyncCommandType.Delete, string.Format("MgrId = {0}", mgrId));
            //ここまで追加
        }
        #endregion

        #region 自動起票対象数の取得
        /// <summary>
        /// 自動起票対象数をDBから取得します。
        /// </summary>
        /// <param name="endDate">終了予定日</param>
        /// <param name="limitDate">制限日</param> 
        /// <param name="userId">取消処理を行う利用者</param>
        /// <returns>該当した処理予定数</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> SelectReserveAnnounceList(IntDate endDate, IntDate limitDate, int userId)
        {
            // Returns the Ids of headers due for automatic posting for one user, in ascending
            // order, with each Id at most once.
            List<int> beList = new List<int>();

            Database db = new Database();

            System.Text.StringBuilder query = new System.Text.StringBuilder();
            // WhereQueryBuilder is used here only to hold the parameter list; the WHERE text is
            // written directly into the format string below.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // The two tables are joined in the WHERE clause, and a header is kept when
            // ScheduledDate is nonzero, is no later than both endDate and limitDate, and a user
            // row for userId exists. A header with ScheduledDate 0 is left out even though 0 is
            // below any bound.
            query.AppendFormat("SELECT {0}.Id"
                                                  + " FROM {0}, {1}"
                                                  + " WHERE {0}.Id = {1}.ReserveId"
                                                  + " AND {0}.ScheduledDate <> 0"
                                                  + " AND {0}.ScheduledDate <= @EndDate"
                                                  + " AND {0}.ScheduledDate <= @LimitDate"
                                                  + " AND {1}.AreaUserId = @AreaUserId",
                               ReserveGateway.TableMap.Name,
                               ReserveUserGateway.TableMap.Name);

            // IntDate values are passed as Int32 parameters, matching the integer storage that
            // CreateFromReader reads back with GetInt32.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@EndDate", DbType.Int32, endDate));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@LimitDate", DbType.Int32, limitDate));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId", DbType.Int32, userId));

            // GROUP BY collapses the rows the join produces when one header has several user rows;
            // without it the same Id could appear more than once.
            query.AppendFormat(" GROUP BY {0}.Id", ReserveGateway.TableMap.Name);
            query.AppendFormat(" ORDER BY {0}.Id ASC", ReserveGateway.TableMap.Name);

            using (IDataReader reader = db.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray()))
            {
                while (reader.Read())
                {
                    // Column 0 is the grouped header Id.
                    beList.Add(TableGateway.FromDBInt(reader, 0));
                }
            }

            return beList;
        }
        #endregion

        #region 件数取得
        /// <summary>
        /// 伝票件数を取得します。
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual EntityDataCount SelectDataCount()
        {
            // Counts header rows and line rows separately; the user table is not counted.
            EntityDataCount beRet = new EntityDataCount();
            Database db = new Database();

            string query = string.Empty;

            // Table names are written as literals here rather than taken from the gateway
            // TableMap.
            query = "SELECT COUNT(*) FROM Reserve";
            // The (int) cast unboxes the scalar directly, so it requires the provider to return a
            // 32-bit integer for COUNT(*); another numeric type would raise InvalidCastException.
            beRet.HeaderCount = (int)db.ExecuteScalar(query.ToString());

            query = "SELECT COUNT(*) FROM ReserveEntry";
            beRet.DataCount = (int)db.ExecuteScalar(query.ToString());

            return beRet;
        }
        #endregion

        #endregion

        #region 単一テーブル操作

        #region Select
        /// <summary>
        /// 予約伝票から該当行を抽出します。
        /// </summary>
        /// <param name="beCondition">抽出条件エンティティ</param>
        /// <param name="withUpdlock">ロックするかどうか</param>
        /// <returns>予約伝票のエンティティコレクション</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEReserve> SelectWrapper(BEReserveCondition beCondition, bool withUpdlock)
        {
            // Select
            List<BEReserve> beReserveList = Select(beCondition, withUpdlock);

            // 条件作成
            BEReserveCondition selectBlockCondition = new BEReserveCondition();
            // Lines and users are fetched by header Id with an IN filter, not by re-running the
            // caller's condition. Ids are sent in blocks of 100: for 250 headers MargeEntry runs
            // after the 100th and 200th header, and once more after the loop for the remaining 50.
            selectBlockCondition.IdOperator = WhereQueryOperator.In;
            // When beCondition is null none of these values are copied and the child queries run
            // with the new condition's own defaults.
            if (beCondition != null)
            {
                // The child queries reuse the caller's ByCache flag, so lines and users come
                // from the same database, server or local cache, as the headers. Lines are
                // always read in ascending line order.
                selectBlockCondition.OrderBy = beCondition.OrderBy;
                selectBlockCondition.OrderByDirection = true;
                selectBlockCondition.ByCache = beCondition.ByCache;
            }

            // 明細のIdを取得
            beReserveList.ForEach((beReserve) =>
            {
                // IDを指定
                selectBlockCondition.IdCollection.Add(beReserve.Id);

				// 100件ずつ取得
				if (selectBlockCondition.IdCollection.Count == 100)
				{
					// 取得
					MargeEntry(beReserveList, selectBlockCondition, withUpdlock);

					// クリアして次の件数を取得できるようにする
					selectBlockCondition.IdCollection.Clear();
				}
            });

            // 残りを取得
            if (selectBlockCondition.IdCollection.Count > 0)
            {
				// 取得
				MargeEntry(beReserveList, selectBlockCondition, withUpdlock);
            }

            // The returned list is the same instance Select produced, with matching lines and
            // users added to its headers.
            return beReserveList;
        }
        #endregion

        #region SelectWrapper

        /// <summary>
        /// 予約伝票から該当行を抽出します。
        /// </summary>
        /// <param name="beCondition">抽出条件エンティティ</param>
        /// <returns>予約伝票のエンティティコレクション</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEReserve> SelectWrapper(BEReserveCondition beCondition)
        {
            // Same query without locking.
            return this.SelectWrapper(beCondition, false);
        }

        #endregion

        #region BatchInsert(DA担当者とDA明細が乗っかっているUDTを渡してUDT自身の一括登録を呼ぶ便利メソッド、InsertUDTのあとに振る舞い)
        /// <summary>
        /// 予約伝票にまとまった数の行を挿入します。
        /// </summary>
        /// <param name="beInsertList">挿入するエンティティコレクション</param>
        /// <returns>挿入済みのエンティティを返す</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEReserve> BatchInsertWrapper(List<BEReserve> beInsertList)
        {
            // 子テーブルのリスト
            List<BEReserveEntry> entryList = new List<BEReserveEntry>();
            // Children from every header are gathered into two flat lists so each child table is
            // written by a single batch call. BatchInsert must run before the loop below, because
            // the loop copies header Ids into the children and those Ids are assigned by the
            // header batch.
            List<BEReserveUser> reserveUserList = new List<BEReserveUser>();

            // 変更ログのリスト
            List<string> logEntryList = new List<string>();

            // ヘッダー
            BatchInsert(beInsertList);

            // 詳細
            beInsertList.ForEach((reserve) =>
            {
                logEntryList.Add(string.Format(SyncLogEntryFormat, reserve.Id));

                // 明細のIdをヘッダーから補完
                reserve.DataList.ForEach((beReserveEntry) => { beReserveEntry.ReserveId = reserve.Id; });

                // 明細のリストに追加
                entryList.AddRange(reserve.DataList);

                // 担当者のIdをヘッダーから補完
                reserve.ReserveUserList.ForEach((user) => { user.ReserveId = reserve.Id; });

                // AddRange adds the same entity objects, so the ReserveId just copied onto each
                // user is the value BatchInsertUser writes.
                reserveUserList.AddRange(reserve.ReserveUserList);
            });

            // 詳細
            BatchInsertEntry(entryList);

            // ユーザ
            BatchInsertUser(reserveUserList);

            // Returns the input list; its headers now carry the Ids assigned in BatchInsert and
            // its children the matching ReserveId.
            return beInsertList;
        }

        #endregion

        #region DeleteWrapper
        /// <summary>
        /// 予約伝票から該当行を削除します。
        /// </summary>
        /// <param name="beDelete">削除するエンティティ</param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteWrapper(BEReserve beDelete)
        {
			//予約の親テーブル（Reserve）は、ローカルレコード削除
			LocalDatabase db = new LocalDatabase();

			// 担当者
			if (this.DeleteUser(beDelete.Id) > 0)
			{
				// Children are removed before the header, and a child table gets a Delete sync
				// entry only when its delete actually removed rows. The header delete at the end
				// goes through Delete, which sets the gateway SyncType instead of writing a log
				// here.
				db.WriteSyncLog("ReserveUser", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, beDelete.Id));
			}

			// 詳細
			if (this.DeleteEntry(beDelete.Id) > 0)
			{
				// A slip with users but no lines produces a ReserveUser log entry and no
				// ReserveEntry entry.
				db.WriteSyncLog("ReserveEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, beDelete.Id));
			}

			//このクラスのDeleteは、同期ログなしで削除
			return this.Delete(beDelete);
        }

        #endregion

        #region DeleteWrapper
        /// <summary>
        /// 予約伝票から該当行を削除します。
        /// </summary>
        /// <param name="id">IDフィールドの値</param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteWrapper(int id)
        {
			//予約の親テーブル（Reserve）は、ローカルレコード削除
			LocalDatabase db = new LocalDatabase();

			// 担当者
			if (this.DeleteUser(id) > 0)
			{
				// Same sequence as the entity overload, keyed by the raw id.
				db.WriteSyncLog("ReserveUser", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, id));
			}

			// 詳細
			if (this.DeleteEntry(id) > 0)
			{
				// A zero count from DeleteEntry skips the log, so an id with no lines writes no
				// ReserveEntry entry.
				db.WriteSyncLog("ReserveEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, id));
			}

			//このクラスのDeleteは、同期ログなしで削除
			return this.Delete(id);
        }

        #endregion

        #region UpdateWrapper
        /// <summary>
        /// 予約伝票の該当行を更新します。
        /// </summary>
        /// <param name="beUpdate">更新するエンティティ</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新予約伝票</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEReserve UpdateWrapper(BEReserve beUpdate, out int updatedCount)
        {
            // 予約伝票ヘッダを更新
            BEReserve beReserve= this.Update(beUpdate, out updatedCount);

            // 予約伝票明細を削除
            int deletedCount = this.DeleteEntry(beReserve.Id);

			// After the header update the children are replaced wholesale: every line of the slip
			// is deleted and the entity's DataList reinserted, then the same for users. This runs
			// whatever updatedCount holds, so an Id that matched no header row still has its child
			// rows rewritten.
			LocalDatabase db = new LocalDatabase();

			//予約の明細テーブル（ReserveEntry）は、ローカルレコード削除
			if (deletedCount > 0)
            {
                // A Delete entry is logged only when old lines existed; the Insert entry below is
                // decided separately.
                db.WriteSyncLog("ReserveEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, beReserve.Id));
            }

			//予約の明細テーブル（ReserveEntry）は、サーバー挿入（IDは指定済み）
			beReserve.DataList.ForEach((beReserveEntry) =>
            {
                // ReserveId is overwritten from the header, so a line carried over from another
                // slip is stored under this one.
                beReserveEntry.ReserveId = beReserve.Id;
                // Lines are inserted one statement at a time through InsertEntry, which writes no
                // sync log itself; the single Insert entry below covers them all.
                this.InsertEntry(beReserveEntry);
            });
            	//予約の明細テーブル（ReserveEntry）は、追加したレコードがあれば新規
            if (beReserve.DataList.Count > 0)
            {
                // Example: a slip that had 3 lines and now has none logs only the Delete above; a
                // slip that had none and now has 2 logs only this Insert.
                db.WriteSyncLog("ReserveEntry", SyncCommandType.Insert, string.Format(SyncLogEntryFormat, beReserve.Id));
            }

            // ユーザを削除
            deletedCount = this.DeleteUser(beReserve.Id);

			//予約の子テーブル（ReserveUser）は、ローカルレコード削除
			if (deletedCount > 0)
            {
                // Same rule as for lines: a Delete entry only when old user rows were removed.
                db.WriteSyncLog("ReserveUser", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, beReserve.Id));
            }

			//予約のユーザテーブル（ReserveUser）は、サーバー挿入（IDは指定済み）
			beReserve.ReserveUserList.ForEach((beReserveUser) =>
            {
                beReserveUser.ReserveId = beReserve.Id;
                // Users go through InsertUser, one statement each and without their own sync log.
                this.InsertUser(beReserveUser);
            });
            //予約のユーザテーブル（ReserveUser）は、追加したレコードがあれば新規
            if (beReserve.ReserveUserList.Count > 0)
            {
                // One Insert entry covers all user rows of the slip, using the same ReserveId
                // criteria as the Delete.
                db.WriteSyncLog("ReserveUser", SyncCommandType.Insert, string.Format(SyncLogEntryFormat, beReserve.Id));
            }

            // The returned object is the one Update returned, which is the caller's beUpdate with
            // a fresh UpdateTime.
            return beReserve;
        }

        #endregion

        #region BatchInsert
        /// <summary>
        /// 予約伝票にまとめて複数の行を挿入します。
        /// </summary>
        /// <param name="beInsertList">挿入するエンティティコレクション</param>
        /// <returns>挿入済みのエンティティを返す</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEReserve> BatchInsert(List<BEReserve> beInsertList)
        {
            // データがない
            if ((beInsertList == null) || (beInsertList.Count == 0))
            {
                // On null or empty input a new empty list is returned instead of the argument, no
                // Ids are reserved and no sync log is written.
                return new List<BEReserve>();
            }

            //まとめ挿入情報
            List<BatchCommandData<BEReserve>> columnInformationList = new List<BatchCommandData<BEReserve>>()
            {
                new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.Id, DbType.Int32, null, beInsert => { return beInsert.Id; })//ヘッダーIDはここでは指定されない
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.Code, DbType.StringFixedLength, 4, beInsert => { return beInsert.Code; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.Name, DbType.String, 34, beInsert => { return beInsert.Name; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.Kana, DbType.String, 5, beInsert => { return TableGateway.ToDBString(beInsert.Kana); })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.MgrId, DbType.Int32, null, beInsert => { return TableGateway.ToDBInt(beInsert.MgrId); })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.Type, DbType.Int16, null, beInsert => { return (short)beInsert.Type; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.Month, DbType.Int16, null, beInsert => { return (short)beInsert.Month; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.WeekIndex, DbType.Int16, null, beInsert => { return (short)beInsert.WeekIndex; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.Day, DbType.Int16, null, beInsert => { return (short)beInsert.Day; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.DayOfWeek, DbType.Int16, null, beInsert => { return (short)beInsert.DayOfWeek; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.ReserveDate, DbType.Int32, null, beInsert => { return (int)beInsert.ReserveDate; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.TotalCount, DbType.Int16, null, beInsert => { return beInsert.TotalCount; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.RemainCount, DbType.Int16, null, beInsert => { return beInsert.RemainCount; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.LastRegistDate, DbType.Int32, null, beInsert => { return (int)beInsert.LastRegistDate; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.ScheduledDate, DbType.Int32, null, beInsert => { return (int)beInsert.ScheduledDate; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.HolidaySetting, DbType.Int16, null, beInsert => { return (short)beInsert.HolidaySetting; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.JournalClass, DbType.Int16, null, beInsert => { return (short)beInsert.JournalClass; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.Reserve1, DbType.Int32, null, beInsert => { return beInsert.Reserve1; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.Reserve2, DbType.Int32, null, beInsert => { return beInsert.Reserve2; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.Reserve3, DbType.Int32, null, beInsert => { return beInsert.Reserve3; })
                ,new BatchCommandData<BEReserve>(ReserveGateway.ColumnMap.UpdateTime, DbType.DateTime, null, beInsert => { return TableGateway.ToDBDateTime(beInsert.UpdateTime); })
            };

            //同期ログ出力用デリゲート
            Func<BEReserve, string> getSyncLogCriteria = entity => string.Format(SyncLogFormat, entity.Id);

            // Header Ids are reserved from DAIdGenerator in one request sized to the whole list,
            // and the returned value is handed to BatchInsertCommand. BatchInsertWrapper reads
            // reserve.Id after this method returns, so the Ids the command puts on the entities
            // are what link children to their headers.
            int count = beInsertList.Count;
            DAIdGenerator gen = new DAIdGenerator();
            int id = gen.New(ReserveGateway.TableMap.Name, count);

            // MaxCount is the grouping size the command is given, 10 rows per the constant's own
            // comment; the column list fixes which value each column receives, with sizes 4, 34
            // and 5 for Code, Name and Kana.
            BatchInsertCommand<BEReserve> cmd = new BatchInsertCommand<BEReserve>(
                ReserveGateway.TableMap.Name,
                MaxCount,
                columnInformationList,
                getSyncLogCriteria,
                id);
            cmd.SetAllNewId = true;//取得したIDだけ進める

            //書き込めたら同期ログを残す（全て新規）
            if (cmd.Execute(beInsertList) > 0)
            {
            	// The sync log is written only when Execute reports more than zero rows, and it
            	// uses the command's own Criterias, which come from getSyncLogCriteria; a header
            	// with Id 1001 yields "Id = 1001".
            	LocalDatabase localDb = new LocalDatabase();
            	localDb.WriteSyncLog(
            	    ReserveGateway.TableMap.Name,
            	    SyncCommandType.Insert,
            	    cmd.Criterias);
            }
            // Returns the input list, whose headers now hold their assigned Ids.
            return beInsertList;
        }
        #endregion

        #region SelectContainMasterCount
        /// <summary>
        /// マスタテーブルのない考慮される明細行数を検索する
        /// </summary>
        /// <param name="entryItemType">検索対象のテーブル</param>
        /// <param name="id">検索対象のId</param>
        /// <returns>明細行数</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectContainMasterCount(EntryItemType entryItemType, int id)
        {
            // Counts references to a master record: Mgr is stored on the header table, so it is
            // counted there, while the other types are stored on lines.
            if (EntryItemType.Mgr == entryItemType)
            {
                return SelectContainMasterHeaderCount(entryItemType, id);
            }

            // Types other than Mgr go to the line count, which throws for any type it has no case
            // for.
            return SelectContainMasterEntryCount(entryItemType, id);
        }
        #endregion

        #region SelectContainMasterHeaderCount
        /// <summary>
        /// マスタテーブルのない考慮される明細行数を検索する
        /// </summary>
        /// <param name="entryItemType">検索対象のテーブル</param>
        /// <param name="id">検索対象のId</param>
        /// <returns>明細行数</returns>
        private int SelectContainMasterHeaderCount(EntryItemType entryItemType, int id)
        {
            // The gateway object only executes the SQL; the table counted is named by the query
            // text below.
            ReserveEntryGateway gw = new ReserveEntryGateway();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // COUNT(Id) counts header rows, so the result is the number of slips assigned to this
            // MgrId.
            query.AppendFormat("SELECT COUNT(Id) FROM {0}",
                ReserveGateway.TableMap.Name);

            switch (entryItemType)
            {
                case EntryItemType.Mgr:
                    {
                        whereQuery.AppendQuery("WHERE MgrId = @MgrId");
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, id));
                    }
                    break;
                default:
                    // Any type other than Mgr throws; SelectContainMasterCount only routes Mgr
                    // here, so the throw is reached only by direct calls.
                    throw new TormetoException();
            }

            // The scalar is unboxed straight to int, as in SelectDataCount.
            return (int)gw.ExecuteScalar(query, whereQuery.Parameters);
        }
        #endregion

        #region SelectContainMasterEntryCount
        /// <summary>
        /// マスタテーブルのない考慮される明細行数を検索する
        /// </summary>
        /// <param name="entryItemType">検索対象のテーブル</param>
        /// <param name="id">検索対象のId</param>
        /// <returns>明細行数</returns>
        private int SelectContainMasterEntryCount(EntryItemType entryItemType, int id)
        {
            ReserveEntryGateway gw = new ReserveEntryGateway();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // COUNT(ReserveId) counts line rows, not slips: one slip with two lines using the same
            // account counts as 2.
            query.AppendFormat("SELECT COUNT(ReserveId) FROM {0}",
                ReserveEntryGateway.TableMap.Name);

            switch (entryItemType)
            {
                case EntryItemType.Kmk:
                    {
                        // Debit and credit sides are both checked, with the same id bound under
                        // two parameter names; a line using the id on both sides still counts
                        // once.
                        whereQuery.AppendQuery("WHERE DrKmkId = @DrKmkId OR CrKmkId = @CrKmkId");
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, id));
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, id));
                    }
                    break;
                // Hojo and Cyu share the same subaccount columns, so both are counted against
                // DrHojoId and CrHojoId.
                case EntryItemType.Hojo:
                case EntryItemType.Cyu:
                    {
                        whereQuery.AppendQuery("WHERE DrHojoId = @DrHojoId OR CrHojoId = @CrHojoId");
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, id));
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, id));
                    }
                    break;
                case EntryItemType.Sho:
                    {
                        whereQuery.AppendQuery("WHERE DrShoId = @DrShoId OR CrShoId = @CrShoId");
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrShoId", DbType.Int32, id));
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, id));
                    }
                    break;
                case EntryItemType.Bu:
                    {
                        whereQuery.AppendQuery("WHERE DrBuId = @DrBuId OR CrBuId = @CrBuId");
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrBuId", DbType.Int32, id));
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrBuId", DbType.Int32, id));
                    }
                    break;
                default:
                    // Mgr and any other unlisted type throw here.
                    throw new TormetoException();
            }

            // Returns the line count produced by the selected case.
            return (int)gw.ExecuteScalar(query, whereQuery.Parameters);
        }
        #endregion

        #region SelectContainUsers
        /// <summary>
        /// 指定したIdに対応した担当者を含む予約伝票を取得します
        /// </summary>
        /// <param name="id">利用者Id</param>
        /// <param name="withUpdlock">ロックするかどうか</param>
        /// <returns>予約伝票のIdのリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> SelectContainUsers(int id, bool withUpdlock)
        {
            // Returns the Ids of slips that have a user row for the given user, ordered by Code
            // descending.
            List<int> beResult = new List<int>();

            //担当者を含む予約伝票
            ReserveGateway gw = new ReserveGateway();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            // Clause order matters: SelectPhrase, then the table-level lock hint, then WHERE and
            // ORDER BY, and the row-lock suffix last. Both hint calls are made when locking; which
            // one takes effect depends on what DatabaseFactory returns for the database in use.
            query.Append(gw.SelectPhrase);

            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // DISTINCT keeps a slip from repeating when the same user appears on it more than once
            // in the user table.
            query.AppendFormat(" WHERE Id IN (SELECT DISTINCT ReserveId FROM {0} WHERE AreaUserId = @AreaUserId)",
                ReserveUserGateway.TableMap.Name);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId", DbType.Int32, id));

            query.Append(" ORDER BY Code DESC");

            if (withUpdlock)
            {
                // PostgreSQLのときはそれに合わせたヒントをつける
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gw.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // A full header entity is built per row and only its Id is kept, so the reader
                    // columns must still match CreateFromReader's order.
                    beResult.Add(CreateFromReader(reader).Id);
                }
            }

            return beResult;
        }
        #endregion

        #region Update
        /// <summary>
        /// 予約伝票の更新日時を更新します。
        /// </summary>
        /// <param name="idList">更新するIDのリスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateUpdateTime(List<int> idList)
        {
            // Ids are sent to the gateway in blocks of 2000. For 4500 ids: block 0 covers indices
            // 0–1999, block 1 covers 2000–3999, block 2 starts at 4000 and is cut to 500 rows, and
            // the loop stops at i = 3 because 6000 is not below 4500. A null list throws here; an
            // empty list runs no block.
            int totalCount = idList.Count;
            for (int i = 0, blockNum = 2000; i * blockNum < totalCount; i++)
            {
                // 現在行
                int startIdx = i * blockNum;

                // 取得行
                int rows = blockNum;

                // 最後のブロックか
                if (startIdx + rows > totalCount)
                {
                    // Only the last block can be shorter, so GetRange never reads past the end of
                    // the list.
                    rows = totalCount - startIdx;
                }

                // A new gateway is created for each block.
                ReserveGateway gw = new ReserveGateway();
                gw.UpdateUpdateTime(idList.GetRange(startIdx, rows));
            }

            // The sync criteria are built from the full list regardless of blocks: one "Id = n"
            // per id, so duplicate ids produce duplicate criteria.
            List<string> criterias = new List<string>();

            // UpdateTimeを更新したものを同期サーバーに送るため
            idList.ForEach(id =>
            {
                criterias.Add(string.Format(SyncLogFormat, id));
            });


            //ローカルに今回更新したIdの同期ログを残す
            LocalDatabase db = new LocalDatabase();
            // Logged as Update under the literal table name "Reserve", written after all blocks
            // succeeded; an empty idList still calls WriteSyncLog, with an empty list.
            db.WriteSyncLog("Reserve", SyncCommandType.Update, criterias);

		}
		#endregion
		#endregion

		#region 明細テーブル操作

		#region 明細全般

		#region CreateEntryFromReader
		/// <summary>
		/// DbDataReaderから明細エンティティを作成します
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <returns>明細エンティティ</returns>
		protected static BEReserveEntry CreateEntryFromReader(IDataReader reader)
		{
			// Reads the line columns by position, so the column order of ReserveEntryGateway's
			// SelectPhrase must match this sequence exactly.
			BEReserveEntry beReserveEntry = new BEReserveEntry();

			// DB取得時のカラム位置はエンティティのプロパティと異なるので順に初期化する
			int i = 0;
			// ReserveId, LineNumber, both amounts, InTranType, Reserve1–3 and both tax modes use
			// typed getters that do not handle database NULL, so these columns must hold values;
			// nullable references and strings go through the FromDB helpers.
			beReserveEntry.ReserveId = reader.GetInt32(i++);
			beReserveEntry.LineNumber = reader.GetInt32(i++);
			beReserveEntry.DrBuId = TableGateway.FromDBInt(reader, i++);
			beReserveEntry.DrKmkId = TableGateway.FromDBInt(reader, i++);
			beReserveEntry.DrHojoId = TableGateway.FromDBInt(reader, i++);
			beReserveEntry.DrShoId = TableGateway.FromDBInt(reader, i++);
			beReserveEntry.DrTaxClassId = TableGateway.FromDBInt(reader, i++);
			// Amounts are read as decimal; BatchInsertEntry writes them with DbType.Currency.
			beReserveEntry.DrMoney = reader.GetDecimal(i++);
			beReserveEntry.CrBuId = TableGateway.FromDBInt(reader, i++);
			beReserveEntry.CrKmkId = TableGateway.FromDBInt(reader, i++);
			beReserveEntry.CrHojoId = TableGateway.FromDBInt(reader, i++);
			beReserveEntry.CrShoId = TableGateway.FromDBInt(reader, i++);
			beReserveEntry.CrTaxClassId = TableGateway.FromDBInt(reader, i++);
			beReserveEntry.CrMoney = reader.GetDecimal(i++);
			beReserveEntry.Summary = TableGateway.FromDBString(reader, i++);
			beReserveEntry.LabelId = TableGateway.FromDBInt(reader, i++);
			beReserveEntry.LabelString = TableGateway.FromDBString(reader, i++);
			// InTranType and the tax calculation modes are stored as Int16 and cast to their enums
			// without checking the value.
			beReserveEntry.InTranType = (InTranType)reader.GetInt16(i++);
			beReserveEntry.Reserve1 = reader.GetInt32(i++);
			beReserveEntry.Reserve2 = reader.GetInt32(i++);
			beReserveEntry.Reserve3 = reader.GetInt32(i++);
			beReserveEntry.DrTaxCalcMode = (TaxCalcMode)reader.GetInt16(i++);
			beReserveEntry.CrTaxCalcMode = (TaxCalcMode)reader.GetInt16(i++);
			beReserveEntry.Number1 = TableGateway.FromDBString(reader, i++);
			beReserveEntry.Number2 = TableGateway.FromDBString(reader, i++);

			return beReserveEntry;
		}

		#endregion

		#region AppendWhereForEntry
		/// <summary>
		/// 行抽出クエリにWHERE句を付加します（明細）。
		/// </summary>
		/// <param name="whereQuery">クエリ文字列とパラメータのリストのラッパー</param>
		/// <param name="beCondition">抽出条件エンティティ</param>
		protected static void AppendWherePhraseForEntry(WhereQueryBuilder whereQuery, BEReserveCondition beCondition)
		{
			// Only the Id filter applies to lines, mapped onto the ReserveId column; all other
			// condition fields are ignored for this table.
			if (beCondition == null) { return; }
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, ReserveEntryGateway.ColumnMap.ReserveId, beCondition.Id, beCondition.IdCollection);
		}

		#endregion

		#region SelectEntry
		/// <summary>
		/// 予約伝票の明細テーブルから条件に合致する行を抽出します。
		/// </summary>
		/// <param name="beCondition">抽出条件エンティティ</param>
		/// <param name="withUpdlock">ロックするかどうか</param>
		/// <returns>予約伝票明細のエンティティコレクション</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEReserveEntry> SelectEntry(BEReserveCondition beCondition, bool withUpdlock)
		{
			// Returns lines matching the condition's Id filter, ordered by LineNumber, optionally
			// locked, from the server or, with ByCache, the local database.
			List<BEReserveEntry> beResult = new List<BEReserveEntry>();

			ReserveEntryGateway gw = new ReserveEntryGateway();

			// WHERE句作成用ラッパー
			StringBuilder query = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

			// キャッシュを指定された場合はローカルDBを参照するように変更
			if (beCondition != null && beCondition.ByCache)
			{
				// With ByCache the gateway reads from the local database, which is how
				// SelectWrapper keeps children on the same source as their headers.
				gw.DatabaseReader = new LocalDatabase();
			}

			// 検索フレーズを追加
			query.Append(gw.SelectPhrase);

			// ロック
			if (withUpdlock)
			{
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			// WHERE句を追加
			if (beCondition != null)
			{
				// The same null test also guards inside AppendWherePhraseForEntry; with a null
				// condition no WHERE is added and every line is returned.
				AppendWherePhraseForEntry(whereQuery, beCondition);
			}

			// 並び替え
			System.Text.StringBuilder strOrderBy = new System.Text.StringBuilder();
			// Ordering is always by LineNumber; the condition's OrderBy field is not consulted
			// here.
			strOrderBy.Append(" ORDER BY LineNumber");
			// Ascending when the condition is null or OrderByDirection is true, descending
			// otherwise.
			strOrderBy.Append((beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC");

			query.Append(strOrderBy.ToString());

			if (withUpdlock)
			{
				// PostgreSQLのときはそれに合わせたヒントをつける
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// クエリの実行
			using (IDataReader reader = gw.ExecuteReader(query, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					beResult.Add(CreateEntryFromReader(reader));
				}
			}

			return beResult;
		}

		#endregion

		#region SelectEntryWrapper

		/// <summary>
		/// 予約伝票の明細テーブルから条件に合致する行を抽出します。
		/// </summary>
		/// <param name="beCondition">抽出条件エンティティ</param>
		/// <returns>予約伝票明細のエンティティコレクション</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEReserveEntry> SelectEntry(BEReserveCondition beCondition)
		{
			// Same query without locking.
			return this.SelectEntry(beCondition, false);
		}

		#endregion

		#region InsertEntry
		/// <summary>
		/// 予約伝票の明細テーブルに挿入します。
		/// </summary>
		/// <param name="beInsert">挿入するエンティティ</param>
		/// <returns>挿入済みのエンティティを返す</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEReserveEntry InsertEntry(BEReserveEntry beInsert)
		{
			ReserveEntryGateway gw = new ReserveEntryGateway();

			// Inserts a single line row and writes no sync log; UpdateWrapper writes the log for
			// the slip after all its lines are inserted. Nullable references and strings are
			// converted through the ToDB helpers.
			gw.Insert(
				beInsert.ReserveId
				, beInsert.LineNumber
				, TableGateway.ToDBInt(beInsert.DrBuId)
				, TableGateway.ToDBInt(beInsert.DrKmkId)
				, TableGateway.ToDBInt(beInsert.DrHojoId)
				, TableGateway.ToDBInt(beInsert.DrShoId)
				, TableGateway.ToDBInt(beInsert.DrTaxClassId)
				, beInsert.DrMoney
				, TableGateway.ToDBInt(beInsert.CrBuId)
				, TableGateway.ToDBInt(beInsert.CrKmkId)
				, TableGateway.ToDBInt(beInsert.CrHojoId)
				, TableGateway.ToDBInt(beInsert.CrShoId)
				, TableGateway.ToDBInt(beInsert.CrTaxClassId)
				, beInsert.CrMoney
				, TableGateway.ToDBString(beInsert.Summary)
				, TableGateway.ToDBInt(beInsert.LabelId)
				, TableGateway.ToDBString(beInsert.LabelString)
				, (short)beInsert.InTranType
				, beInsert.Reserve1
				, beInsert.Reserve2
				, beInsert.Reserve3
				, (short)beInsert.DrTaxCalcMode
				, (short)beInsert.CrTaxCalcMode
				, TableGateway.ToDBString(beInsert.Number1)
				, TableGateway.ToDBString(beInsert.Number2)
			);

			// Returns the argument unchanged.
			return beInsert;
		}

		#endregion

		#region BatchInsertEntry
		/// <summary>
		/// 予約伝票の明細テーブル挿入します。
		/// </summary>
		/// <param name="beInsertList">挿入するエンティティコレクション</param>
		/// <returns>挿入済みのエンティティを返す</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEReserveEntry> BatchInsertEntry(List<BEReserveEntry> beInsertList)
		{
			// データがない
			if ((beInsertList == null) || (beInsertList.Count == 0))
			{
				// On null or empty input no command runs and no log is written.
				return new List<BEReserveEntry>();
			}

			//まとめ挿入情報
			List<BatchCommandData<BEReserveEntry>> columnInformationList = new List<BatchCommandData<BEReserveEntry>>()
			{
				new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.ReserveId,DbType.Int32,null,beInsert=>{return beInsert.ReserveId;})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.LineNumber,DbType.Int32,null,beInsert=>{return beInsert.LineNumber;})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.DrBuId,DbType.Int32,null,beInsert=>{return TableGateway.ToDBInt(beInsert.DrBuId);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.DrKmkId,DbType.Int32,null,beInsert=>{return TableGateway.ToDBInt(beInsert.DrKmkId);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.DrHojoId,DbType.Int32,null,beInsert=>{return TableGateway.ToDBInt(beInsert.DrHojoId);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.DrShoId,DbType.Int32,null,beInsert=>{return TableGateway.ToDBInt(beInsert.DrShoId);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.DrTaxClassId,DbType.Int32,null,beInsert=>{return TableGateway.ToDBInt(beInsert.DrTaxClassId);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.DrMoney,DbType.Currency,null,beInsert=>{return beInsert.DrMoney;})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.CrBuId,DbType.Int32,null,beInsert=>{return TableGateway.ToDBInt(beInsert.CrBuId);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.CrKmkId,DbType.Int32,null,beInsert=>{return TableGateway.ToDBInt(beInsert.CrKmkId);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.CrHojoId,DbType.Int32,null,beInsert=>{return TableGateway.ToDBInt(beInsert.CrHojoId);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.CrShoId,DbType.Int32,null,beInsert=>{return TableGateway.ToDBInt(beInsert.CrShoId);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.CrTaxClassId,DbType.Int32,null,beInsert=>{return TableGateway.ToDBInt(beInsert.CrTaxClassId);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.CrMoney,DbType.Currency,null,beInsert=>{return beInsert.CrMoney;})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.Summary,DbType.String,256,beInsert=>{return TableGateway.ToDBString(beInsert.Summary);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.LabelId,DbType.Int32,null,beInsert=>{return TableGateway.ToDBInt(beInsert.LabelId);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.LabelString,DbType.String,30,beInsert=>{return TableGateway.ToDBString(beInsert.LabelString);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.InTranType,DbType.Int16,null,beInsert=>{return (short)beInsert.InTranType;})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.Reserve1,DbType.Int32,null,beInsert=>{return beInsert.Reserve1;})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.Reserve2,DbType.Int32,null,beInsert=>{return beInsert.Reserve2;})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.Reserve3,DbType.Int32,null,beInsert=>{return beInsert.Reserve3;})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.DrTaxCalcMode,DbType.Int16,null,beInsert=>{return (short)beInsert.DrTaxCalcMode;})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.CrTaxCalcMode,DbType.Int16,null,beInsert=>{return (short)beInsert.CrTaxCalcMode;})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.Number1,DbType.String,6,beInsert=>{return TableGateway.ToDBString(beInsert.Number1);})
				,new BatchCommandData<BEReserveEntry>(ReserveEntryGateway.ColumnMap.Number2,DbType.String,23,beInsert=>{return TableGateway.ToDBString(beInsert.Number2);})
			};

			//同期ログ出力用デリゲート
			Func<BEReserveEntry, string> getSyncLogCriteria = entity => string.Format(SyncLogEntryFormat, entity.ReserveId);

			// No Id generator or starting Id is passed, unlike the header batch: lines are
			// identified by the ReserveId and LineNumber already on each entity.
			// getSyncLogCriteria yields "ReserveId = n" for each line, so a slip with three lines
			// gives the same text three times to the command.
			BatchInsertCommand<BEReserveEntry> cmd = new BatchInsertCommand<BEReserveEntry>(
				ReserveEntryGateway.TableMap.Name,
				MaxCount,
				columnInformationList,
				getSyncLogCriteria);
			cmd.SetAllNewId = true;//取得したIDだけ進める

			//書き込めたら同期ログを残す
			if (cmd.Execute(beInsertList) > 0)
			{
				// Written only when Execute reports inserted rows; the criteria list is the one
				// the command collected.
				LocalDatabase localDb = new LocalDatabase();
				localDb.WriteSyncLog(
				ReserveEntryGateway.TableMap.Name,
				SyncCommandType.Insert,
				cmd.Criterias);
			}

			// Returns the input list.
			return beInsertList;
		}

		#endregion

		#region DeleteEntry
		/// <summary>
		/// 予約伝票の明細テーブルから該当行を削除します。
		/// </summary>
		/// <param name="beDelete">削除するエンティティ</param>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int DeleteEntry(BEReserveEntry beDelete)
        {
			//このクラスのDeleteEntryは、同期ログなしで削除
			ReserveEntryGateway reserveGateway = new ReserveEntryGateway();
            // Only ReserveId is passed, to the same single-argument gateway Delete that
            // DeleteEntry(int) uses; LineNumber on beDelete plays no part.
            return reserveGateway.Delete(beDelete.ReserveId);
        }

		#endregion

		#region DeleteEntry
		/// <summary>
		/// 予約伝票の明細テーブルから該当行を削除します。
		/// </summary>
		/// <param name="reserveId">削除するエンティティ</param>
		/// <param name="lineNumber">行番号</param>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int DeleteEntry(int reserveId, int lineNumber)
        {
			//このクラスのDeleteEntryは、同期ログなしで削除
			ReserveEntryGateway reserveGateway = new ReserveEntryGateway();
			// Removes the line identified by both slip Id and line number.
			return reserveGateway.Delete(reserveId, lineNumber);
		}

		#endregion

		#region DeleteEntry
		/// <summary>
		/// 予約伝票の明細テーブルから該当行を削除します。
		/// </summary>
		/// <param name="reserveId">削除するエンティティ</param>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int DeleteEntry(int reserveId)
        {
			//このクラスのDeleteEntryは、同期ログなしで削除
			ReserveEntryGateway reserveGateway = new ReserveEntryGateway();
            // The returned count is what DeleteWrapper and UpdateWrapper test against zero to
            // decide whether a ReserveEntry sync entry is needed.
            return reserveGateway.Delete(reserveId);
        }

		#endregion

		#endregion
		#endregion

		#region 子テーブル操作

		#region 利用者

		#region CreateUserFromReader
		/// <summary>
		/// DbDataReaderから明細エンティティを作成します
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <returns>明細エンティティ</returns>
		protected static BEReserveUser CreateUserFromReader(IDataReader reader)
		{
			// Reads the two user columns by position; SelectPhrase of ReserveUserGateway must list
			// ReserveId first and AreaUserId second.
			BEReserveUser beReserveUser = new BEReserveUser();

			// DB取得時のカラム位置はエンティティのプロパティと異なるので順に初期化する
			int i = 0;
			// Both columns use typed getters and so must not be NULL.
			beReserveUser.ReserveId = reader.GetInt32(i++);
			beReserveUser.AreaUserId = reader.GetInt32(i++);

			return beReserveUser;
		}
		#endregion

		#region AppendWhereForUser
		/// <summary>
		/// 行抽出クエリにWHERE句を付加します（明細）
		/// </summary>
		/// <param name="whereQuery">クエリ文字列とパラメータのリストのラッパー</param>
		/// <param name="beCondition">抽出条件エンティティ</param>
		protected static void AppendWherePhraseForUser(WhereQueryBuilder whereQuery, BEReserveCondition beCondition)
		{
			if (beCondition == null) { return; }
			// As for lines, only the Id filter applies, mapped onto the user table's ReserveId.
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, ReserveUserGateway.ColumnMap.ReserveId, beCondition.Id, beCondition.IdCollection);
		}
		#endregion

		#region SelectUser
		/// <summary>
		/// 予約ユーザーテーブルから条件に合致する行を抽出します。
		/// </summary>
		/// <param name="beCondition">抽出条件エンティティ</param>
		/// <param name="withUpdlock">ロックするかどうか</param>
		/// <returns>予約ユーザーのエンティティコレクション</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEReserveUser> SelectUser(BEReserveCondition beCondition, bool withUpdlock)
		{
			// Returns user rows for the condition's Id filter, optionally locked, from the server
			// or, with ByCache, the local database.
			List<BEReserveUser> beResult = new List<BEReserveUser>();

			ReserveUserGateway gw = new ReserveUserGateway();

			// WHERE句作成用ラッパー
			StringBuilder query = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

			// キャッシュを指定された場合はローカルDBを参照するように変更
			if (beCondition != null && beCondition.ByCache)
			{
				// Same cache switch as SelectEntry, so users and lines of one SelectWrapper call
				// come from the same database.
				gw.DatabaseReader = new LocalDatabase();
			}

			// 検索フレーズを追加
			query.Append(gw.SelectPhrase);

			// ロック
			if (withUpdlock)
			{
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			// WHERE句を追加
			if (beCondition != null)
			{
				AppendWherePhraseForUser(whereQuery, beCondition);
			}

			// No ORDER BY is added for users, so the row-lock suffix follows the WHERE clause
			// directly.
			if (withUpdlock)
			{
				// PostgreSQLのときはそれに合わせたヒントをつける
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// クエリの実行
			using (IDataReader reader = gw.ExecuteReader(query, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					beResult.Add(CreateUserFromReader(reader));
				}
			}

			return beResult;
		}

		#endregion

		#region SelectUserWrapper

		/// <summary>
		/// 予約ユーザーテーブルから条件に合致する行を抽出します。
		/// </summary>
		/// <param name="beCondition">抽出条件エンティティ</param>
		/// <returns>予約ユーザーのエンティティコレクション</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEReserveUser> SelectUser(BEReserveCondition beCondition)
		{
			// Same query without locking.
			return this.SelectUser(beCondition, false);
		}
		#endregion

		#region InsertUser
		/// <summary>
		/// 予約ユーザーテーブルに挿入します。
		/// </summary>
		/// <param name="beInsert">挿入するエンティティ</param>
		/// <returns>挿入済みのエンティティを返す</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEReserveUser InsertUser(BEReserveUser beInsert)
		{
			ReserveUserGateway gw = new ReserveUserGateway();

			// Inserts one user row without a sync log; UpdateWrapper logs the slip once after all
			// its users.
			gw.Insert(
				beInsert.ReserveId
				, beInsert.AreaUserId
			);

			return beInsert;
		}

		#endregion

		#region BatchInsert
		/// <summary>
		/// 予約ユーザーテーブル挿入します。
		/// </summary>
		/// <param name="beInsertList">挿入するエンティティコレクション</param>
		/// <returns>挿入済みのエンティティを返す</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEReserveUser> BatchInsertUser(List<BEReserveUser> beInsertList)
		{
			// データがない
			if ((beInsertList == null) || (beInsertList.Count == 0))
			{
				// On null or empty input no command runs and no log is written.
				return new List<BEReserveUser>();
			}

			//まとめ挿入情報
			List<BatchCommandData<BEReserveUser>> columnInformationList = new List<BatchCommandData<BEReserveUser>>()
			{
				new BatchCommandData<BEReserveUser>(ReserveUserGateway.ColumnMap.ReserveId,DbType.Int32,null,beInsert=>{return beInsert.ReserveId;})
				,new BatchCommandData<BEReserveUser>(ReserveUserGateway.ColumnMap.AreaUserId,DbType.Int32,null,beInsert=>{return beInsert.AreaUserId;})
			};

			//同期ログ出力用デリゲート
			Func<BEReserveUser, string> getSyncLogCriteria = entity => string.Format(SyncLogEntryFormat, entity.ReserveId);

			// Each row carries only ReserveId and AreaUserId; SetAllNewId is left at its default
			// here, unlike the header and line batches.
			BatchInsertCommand<BEReserveUser> cmd = new BatchInsertCommand<BEReserveUser>(
				ReserveUserGateway.TableMap.Name,
				MaxCount,
				columnInformationList,
				getSyncLogCriteria);

			//書き込めたら同期ログを残す
			if (cmd.Execute(beInsertList) > 0)
			{
				// Written only when Execute reports inserted rows, with one "ReserveId = n"
				// criteria per user row collected by the command.
				LocalDatabase localDb = new LocalDatabase();
				localDb.WriteSyncLog(
				ReserveUserGateway.TableMap.Name,
				SyncCommandType.Insert,
				cmd.Criterias);
			}

			return beInsertList;
		}

		#endregion

		#region DeleteUser
		/// <summary>
		/// 予約ユーザーテーブルから該当行を削除します。
		/// </summary>
		/// <param name="beDelete">削除するエンティティ</param>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int DeleteUser(BEReserveUser beDelete)
        {
			//このクラスのDeleteは、同期ログなしで削除
			ReserveUserGateway reserveGateway = new ReserveUserGateway();
            // Passes only ReserveId to the single-argument gateway Delete, the same call
            // DeleteUser(int) makes.
            return reserveGateway.Delete(beDelete.ReserveId);
        }

		#endregion

		#region DeleteUser
		/// <summary>
		/// 予約ユーザーテーブルから該当行を削除します。
		/// </summary>
		/// <param name="reserveId">ヘッダーId</param>
		/// <param name="areaUserId">利用者Id</param>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int DeleteUser(int reserveId, int areaUserId)
        {
			//このクラスのDeleteは、同期ログなしで削除
			ReserveUserGateway reserveGateway = new ReserveUserGateway();
            // Removes the user row matching both slip Id and user Id.
            return reserveGateway.Delete(reserveId, areaUserId);
        }

		#endregion

		#region DeleteUser
		/// <summary>
		/// 予約ユーザーテーブルから該当行を削除します。
		/// </summary>
		/// <param name="reserveId">削除するエンティティ</param>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int DeleteUser(int reserveId)
        {
			//このクラスのDeleteは、同期ログなしで削除
			ReserveUserGateway reserveGateway = new ReserveUserGateway();
            // DeleteWrapper and UpdateWrapper test this count against zero before logging a
            // ReserveUser Delete entry.
            return reserveGateway.Delete(reserveId);
        }

		#endregion

		#region DeleteUserByAreaUserId
		/// <summary>
		/// 指定した利用者IDに紐付く予約ユーザー情報を全て削除します。
		/// </summary>
		/// <param name="areaUserId">利用者Id</param>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int DeleteUserByAreaUserId(int areaUserId)
        {
			//このクラスのDeleteは、同期ログなしで削除

			//削除件数
			int deleteCount = new ReserveUserGateway().DeleteByUserId(areaUserId);

			//クライアントDBには、削除した利用者Idを指定して更新する同期ログを残す
			if (deleteCount > 0)
			{
				// The log is written only when rows were removed, as an Update command on the
				// table whose criteria embeds areaUserId formatted into the text.
				LocalDatabase db = new LocalDatabase();
				db.WriteSyncLog("ReserveUser", SyncCommandType.Update,
								string.Format("ReserveId IN(SELECT ReserveId WHERE AreaUserId = {0})"
											, areaUserId));
			}

			// Returns the gateway's delete count, zero when the user was on no slip.
			return deleteCount;
        }

		#endregion

		#endregion

		#endregion

		#region キャッシュ操作

		#region SyncCache
		/// <summary>
		/// 同期情報に記録された更新情報を使い、
		/// サーバーのデータをクライアントのデータベースに反映させます。
		/// </summary>
		[MethodException(ExceptionVerbType.SyncCache)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int SyncCache()
		{
			// Refreshes the local copy from the server sync records for the header table together
			// with the line and user tables as sub-tables. TransactionMode.Supported lets it run
			// with or without an ambient transaction.
			LocalDatabase db = new LocalDatabase();
			ReserveGateway gw = new ReserveGateway();
			ReserveEntryGateway reserveEntryGw = new ReserveEntryGateway();
			ReserveUserGateway reserveUserGw = new ReserveUserGateway();
			return db.Synchronize(DataSyncType.DataAccess,
								gw.TableName,
								new string[] { reserveEntryGw.TableName, reserveUserGw.TableName});
		}
		#endregion

		#endregion

		#region 勘定科目関連

		/// <summary>
		/// 勘定科目が変更されたので、紐付いている予約のUpdateTimeを更新する
		/// </summary>
		/// <param name="kmkIdList">勘定科目一覧</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void UpdateRefKmkReserve(List<int> kmkIdList)
		{
			// 予約加工伝票ヘッダの更新
			UpdateRefKmkReserveHeader(kmkIdList);
			//予約明細の表示科目コードの削除
			UpdateRefKmkReserveEntry(kmkIdList);
		}

		/// <summary>
		/// 勘定科目が変更されたので、紐付く予約のヘッダーUpdateTimeを更新する
		/// </summary>
		/// <param name="kmkIdList">勘定科目一覧</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefKmkReserveHeader(List<int> kmkIdList)
		{
			// なければすぐに戻る
			if (kmkIdList == null || kmkIdList.Count == 0) { return; }

			// UpdateRefKmkReserve runs this before UpdateRefKmkReserveEntry on purpose: this
			// update finds slips through DrKmkId and CrKmkId on their lines, and the entry update
			// then sets those columns to NULL, after which this subquery would match nothing. A
			// null or empty list returns at the guard above.
			StringBuilder queryString = new StringBuilder();
			StringBuilder queryStringBase = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			// ベースクエリ
			queryStringBase.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", ReserveGateway.TableMap.Name);
			// One timestamp is taken before chunking, so every chunk stamps the same UpdateTime.
			DateTime updateTime = System.DateTime.Now;

			// Where句
			queryStringBase.Append(" WHERE");

			// 勘定科目に紐付く
			queryStringBase.Append(" Id IN (");
			// The template keeps a {0} placeholder used twice; each chunk formats it with its
			// parameter-name list, so ids 3 and 8 give "DrKmkId IN(@KmkId1, @KmkId2) OR CrKmkId
			// IN(@KmkId1, @KmkId2)".
			queryStringBase.AppendFormat("SELECT DISTINCT ReserveId FROM {0}", ReserveEntryGateway.TableMap.Name);
			queryStringBase.Append(" WHERE DrKmkId IN({0}) OR CrKmkId IN({0})");
			queryStringBase.Append(");");

			// In句
			StringBuilder inParamString = new StringBuilder();
			// paramNumber keeps counting across chunks in this method, so the second chunk's names
			// start at @KmkId2001.
			int paramNumber = 0;
			kmkIdList.ForEach(kmkId =>
			{
				paramNumber++;

				if (inParamString.Length > 0) { inParamString.Append(", "); }
				string paramName = string.Format("@KmkId{0}", paramNumber);
				inParamString.Append(paramName);

				// Each id becomes its own Int32 parameter; nothing is concatenated into the SQL
				// except parameter names.
				cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkId));

				// 2000行ずつ出力
				if (cmdParam.Count >= 2000)
				{
					queryString = new StringBuilder();
					// A fresh builder per chunk; AppendFormat fills both {0} slots with the same
					// name list.
					queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());

					// トランザクション内でUpdateしたい時刻を使う
					cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

					// Updateクエリ実行
					Database db = new Database();
					// @UpdateTime is added after the 2000 id parameters, so a full chunk executes
					// with 2001 parameters.
					db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());

					// 次の処理のため初期化
					inParamString = new StringBuilder();
					// The name list and parameter list are replaced, not cleared, so the executed
					// command keeps its own array.
					cmdParam = new List<IDbDataParameter>();
				}

			});

			// Sends the remainder: for 4500 ids, two full chunks of 2000 ran inside the loop and
			// 500 ids go here; an exact multiple of 2000 leaves nothing for this branch.
			if (inParamString.Length > 0)
			{
				queryString = new StringBuilder();
				queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());

				// トランザクション内でUpdateしたい時刻を使う
				cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

				// Updateクエリ実行
				Database db = new Database();
				// The remainder stamps the same updateTime as the chunks.
				db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
			}
		}

		/// <summary>
		/// 勘定科目が変更されたので、紐付く予約明細のDrKmkId、CrKmkIdをUpdateする
		/// </summary>
		/// <param name="kmkIdList">勘定科目一覧</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefKmkReserveEntry(List<int> kmkIdList)
		{
			// なければすぐに戻る
			if (kmkIdList == null || kmkIdList.Count == 0) { return; }

			// For each changed account, clears it and the columns that depend on it, on the debit
			// side and the credit side, within one command per chunk; a null or empty list returns
			// at the guard above.
			StringBuilder queryString = null;
			StringBuilder queryStringBase = new StringBuilder();
			StringBuilder inParamStringBase = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			// ベースクエリ
			queryStringBase.AppendFormat("UPDATE {0} SET ", ReserveEntryGateway.TableMap.Name);
			// Template slots: {0} is the account column, both set to NULL and tested in WHERE;
			// {1}–{4} are the department, subaccount, item and tax class columns of the same side,
			// also set to NULL; {5} is the parameter-name list.
			queryStringBase.Append("{0} = NULL, ");
			queryStringBase.Append("{1} = NULL, ");
			queryStringBase.Append("{2} = NULL, ");
			queryStringBase.Append("{3} = NULL, ");
			queryStringBase.Append("{4} = NULL");
			queryStringBase.Append(" WHERE");

			// 勘定科目に紐付く
			queryStringBase.Append(" {0} IN(");
			queryStringBase.Append("{5}");
			queryStringBase.Append(");");

			// As in the header method, paramNumber is not reset between chunks.
			int paramNumber = 0;
			kmkIdList.ForEach(kmkId =>
			{
				paramNumber++;

				if (inParamStringBase.Length > 0) { inParamStringBase.Append(", "); }
				string paramName = string.Format("@KmkId{0}", paramNumber);
				inParamStringBase.Append(paramName);

				cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkId));


				// 2000行ずつ出力
				if (cmdParam.Count >= 2000)
				{
					queryString = new StringBuilder();
					// Debit pass: a line whose DrKmkId is in the list loses DrKmkId, DrBuId,
					// DrHojoId, DrShoId and DrTaxClassId.
					queryString.AppendFormat(queryStringBase.ToString(),
						"DrKmkId",
						"DrBuId",
						"DrHojoId",
						"DrShoId", 
						"DrTaxClassId", 
						inParamStringBase.ToString());

					// The newline separates the two UPDATE statements, which run as one command
					// text sharing the parameter array.
					queryString.AppendLine();	// 改行しておく

					// Credit pass with the same names; it tests CrKmkId, which the debit statement
					// did not touch, so a line with both sides in the list is cleared on both.
					queryString.AppendFormat(queryStringBase.ToString(),
						"CrKmkId",
						"CrBuId",
						"CrHojoId",
						"CrShoId", 
						"CrTaxClassId", 
						inParamStringBase.ToString());

					// Updateクエリ実行
					Database db = new Database();
					// No @UpdateTime here: the line table is not stamped, the header method
					// handles that.
					db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());

					// 次の処理のため初期化
					inParamStringBase = new StringBuilder();
					cmdParam = new List<IDbDataParameter>();

				}

			});

			// Remainder with fewer than 2000 ids, built the same way as a full chunk.
			if (inParamStringBase.Length > 0)
			{
				queryString = new StringBuilder();
				queryString.AppendFormat(queryStringBase.ToString(),
					"DrKmkId",
					"DrBuId",
					"DrHojoId",
					"DrShoId", 
					"DrTaxClassId", 
					inParamStringBase.ToString());

				queryString.AppendLine();	// 改行しておく

				queryString.AppendFormat(queryStringBase.ToString(),
					"CrKmkId",
					"CrBuId",
					"CrHojoId",
					"CrShoId", 
					"CrTaxClassId", 
					inParamStringBase.ToString());

				// Updateクエリ実行
				Database db = new Database();
				// A line cleared on both sides now has DrKmkId and CrKmkId NULL, the state
				// DeleteNotRefKmkReserveEntry removes.
				db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
			}
		}

		/// <summary>
		/// 勘定科目マスタで削除可能無しで削除した情報に紐付く予約情報を削除する
		/// </summary>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void DeleteNotRefKmkReserve()
		{
			// 予約明細の削除
			DeleteNotRefKmkReserveEntry();
			// 明細に紐付かない予約ユーザーの削除
			DeleteNotExistsEntryReserveUser();
			// 明細に紐付かない予約ヘッダの削除
			DeleteNotExistsEntryReserveHeader();
		}

		/// <summary>
		/// 勘定科目が削除されたので、
		/// 紐付く予約明細の借方・貸方表示科目がNULLの予約明細を削除する
		/// </summary>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		private void DeleteNotRefKmkReserveEntry()
		{
			// DeleteNotRefKmkReserve calls this first so the following user and header deletes can
			// see which slips have lost all their lines. A line is removed only when both its
			// debit and credit accounts are NULL; a line with one side still set stays.
			StringBuilder queryString = new StringBuilder();
			// The parameter list stays empty; the statement has no parameters.
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			queryString.AppendFormat("DELETE FROM {0}", ReserveEntryGateway.TableMap.Name);
			queryString.Append(" WHERE ");
			queryString.Append("DrKmkId IS NULL AND CrKmkId IS NULL");

			// Deleteクエリ実行
			Database db = new Database();
			// No sync log is written for this delete.
			db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
		}

		#endregion

		#region 補助科目関連
		/// <summary>
		/// 補助科目が変更されたので、紐付いている予約のUpdateTimeを更新する
		/// </summary>
		/// <param name="hojoIdList">補助科目一覧</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void UpdateRefHojoReserve(List<int> hojoIdList)
		{
			// 予約加工伝票ヘッダの更新
			UpdateRefHojoReserveHeader(hojoIdList);
			//振分予約明細の表示科目コードの削除
			UpdateRefHojoReserveEntry(hojoIdList);
		}

		/// <summary>
		/// 補助科目が変更されたので、紐付く予約のヘッダーUpdateTimeを更新する
		/// </summary>
		/// <param name="hojoIdList">補助科目一覧</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefHojoReserveHeader(List<int> hojoIdList)
		{
			// No null or empty guard here: a null list throws at ForEach, an empty one executes
			// nothing. UpdateRefHojoReserve calls this before the entry update, since the subquery
			// finds slips through the subaccount columns that the entry update then nulls.
			StringBuilder queryString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			// ベースクエリ
			queryString.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", ReserveGateway.TableMap.Name);
			// One timestamp shared by every chunk.
			DateTime updateTime = System.DateTime.Now;

			// Where句
			queryString.Append(" WHERE");

			// 補助科目に紐付く
			queryString.Append(" Id IN (");
			queryString.AppendFormat("SELECT DISTINCT ReserveId FROM {0}", ReserveEntryGateway.TableMap.Name);
			// The parentheses keep the OR grouped inside the subquery's WHERE; {0} is filled twice
			// with the same name list.
			queryString.Append(" WHERE (DrHojoId IN({0}) OR CrHojoId IN({0}))");
			queryString.Append(");");

			// The template is fixed once as a string, then formatted per chunk with string.Format.
			string queryStringBase = queryString.ToString();

			// In句
			StringBuilder inParamStringBase = new StringBuilder();
			// Unlike the account methods, paramNumber is reset after each chunk, so every chunk
			// uses @HojoId1 upward.
			int paramNumber = 0;
			hojoIdList.ForEach(hojoId =>
			{
				paramNumber++;

				if (inParamStringBase.Length > 0) { inParamStringBase.Append(", "); }
				string paramName = string.Format("@HojoId{0}", paramNumber);
				inParamStringBase.Append(paramName);

				cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, hojoId));


				// 2000行ずつ出力
				if (cmdParam.Count >= 2000)
				{
					// トランザクション内でUpdateしたい時刻を使う
					cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

					// Updateクエリ実行
					string queryString1 = string.Format(queryStringBase, inParamStringBase.ToString());

					Database db = new Database();
					// A full chunk executes with 2000 id parameters plus @UpdateTime.
					db.ExecuteCommand(queryString1, cmdParam.ToArray());

					// 次の処理のため初期化
					inParamStringBase = new StringBuilder();
					cmdParam = new List<IDbDataParameter>();
					// Reset together with the name and parameter lists, keeping names unique
					// within one command.
					paramNumber = 0;
				}

			});

			// Remainder below 2000 ids, stamped with the same updateTime.
			if (inParamStringBase.Length > 0)
			{
				// トランザクション内でUpdateしたい時刻を使う
				cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

				// Updateクエリ実行
				string queryString1 = string.Format(queryStringBase, inParamStringBase.ToString());

				Database db = new Database();
				db.ExecuteCommand(queryString1, cmdParam.ToArray());
			}
		}

		/// <summary>
		/// 補助科目が変更されたので、紐付く予約明細のDrHojoId、CrHojoIdをUpdateする
		/// </summary>
		/// <param name="hojoIdList">補助科目一覧</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefHojoReserveEntry(List<int> hojoIdList)
		{
			// No guard: a null list throws at ForEach. For each changed subaccount, clears it and
			// the item column on the same side.
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
			StringBuilder queryStringBase = new StringBuilder();
			queryStringBase.AppendFormat("UPDATE {0} SET ", ReserveEntryGateway.TableMap.Name);
			queryStringBase.Append("{0} = NULL, ");
			// Template slots: {0} is the subaccount column, set to NULL and tested; {1} is the
			// item column of that side, also set to NULL; {2} is the parameter-name list.
			queryStringBase.Append("{1} = NULL");

			// Where句
			queryStringBase.Append(" WHERE ");

			// 補助科目に紐付く
			queryStringBase.Append(" {0} IN ({2});");

			// Example for one chunk: "UPDATE ... SET DrHojoId = NULL, DrShoId = NULL WHERE
			// DrHojoId IN (@HojoId1, @HojoId2);" followed by the credit version.
			string queryBase = queryStringBase.ToString();

			// In句
			StringBuilder inParamStringBase = new StringBuilder();
			int paramNumber = 0;
			hojoIdList.ForEach(hojoId =>
			{
				paramNumber++;

				if (inParamStringBase.Length > 0) { inParamStringBase.Append(", "); }
				string paramName = string.Format("@HojoId{0}", paramNumber);
				inParamStringBase.Append(paramName);

				cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, hojoId));


				// 2000行ずつ出力
				if (cmdParam.Count >= 2000)
				{
					// Updateクエリ実行
					StringBuilder queryString1 = new StringBuilder();
					// Debit pass; a line whose DrHojoId matches also loses DrShoId.
					queryString1.AppendFormat(queryBase,
						"DrHojoId",
						"DrShoId",
						inParamStringBase.ToString());

					// Newline between the debit and credit statements sent as one command.
					queryString1.AppendLine();	// 改行しておく

					queryString1.AppendFormat(queryBase,
						"CrHojoId",
						"CrShoId",
						inParamStringBase.ToString());

					Database db = new Database();
					// No UpdateTime on lines; the header method stamps the slips.
					db.ExecuteCommand(queryString1.ToString(), cmdParam.ToArray());

					// 次の処理のため初期化
					inParamStringBase = new StringBuilder();
					cmdParam = new List<IDbDataParameter>();
					// Names restart at @HojoId1 for the next chunk.
					paramNumber = 0;

				}

			});

			// Sends the remaining ids in the same two-statement form.
			if (inParamStringBase.Length > 0)
			{
				// Updateクエリ実行
				StringBuilder queryString1 = new StringBuilder();
				queryString1.AppendFormat(queryBase,
					"DrHojoId",
					"DrShoId",
					inParamStringBase.ToString());

				queryString1.AppendLine();	// 改行しておく

				queryString1.AppendFormat(queryBase,
					"CrHojoId",
					"CrShoId",
					inParamStringBase.ToString());

				Database db = new Database();
				db.ExecuteCommand(queryString1.ToString(), cmdParam.ToArray());
			}
		}
		#endregion

		#region 商品関連
		/// <summary>
		/// 商品が変更されたので、紐付いている予約のUpdateTimeを更新する
		/// </summary>
		/// <param name="shoIdList">商品一覧</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void UpdateRefShoReserve(List<int> shoIdList)
		{
			// 予約加工伝票ヘッダの更新
			UpdateRefShoReserveHeader(shoIdList);
			//振分予約明細の表示科目コードの削除
			UpdateRefShoReserveEntry(shoIdList);
		}

		/// <summary>
		/// 商品が変更されたので、紐付く予約のヘッダーUpdateTimeを更新する
		/// </summary>
		/// <param name="shoIdList">商品一覧</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefShoReserveHeader(List<int> shoIdList)
		{
			// No guard: a null list throws at ForEach. Stamps UpdateTime on slips with a line
			// whose item id is in the list on either side; UpdateRefShoReserve runs this before
			// the entry update that nulls those columns.
			StringBuilder queryString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			// ベースクエリ
			queryString.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", ReserveGateway.TableMap.Name);
			// One timestamp shared by every chunk.
			DateTime updateTime = System.DateTime.Now;

			// Where句
			queryString.Append(" WHERE");

			// 商品に紐付く
			queryString.Append(" Id IN (");
			queryString.AppendFormat("SELECT DISTINCT ReserveId FROM {0}", ReserveEntryGateway.TableMap.Name);
			// The same name list fills both IN lists.
			queryString.Append(" WHERE (DrShoId IN({0}) OR CrShoId IN({0}))");
			queryString.Append(");");

			string queryBase = queryString.ToString();

			// In句
			StringBuilder inParamStringBase = new StringBuilder();
			// paramNumber is reset after each chunk below, so names restart at @ShoId1.
			int paramNumber = 0;
			shoIdList.ForEach(hojoId =>
			{
				paramNumber++;

				if (inParamStringBase.Length > 0) { inParamStringBase.Append(", "); }
				string paramName = string.Format("@ShoId{0}", paramNumber);
				inParamStringBase.Append(paramName);

				cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, hojoId));


				// 2000行ずつ出力
				if (cmdParam.Count >= 2000)
				{
					// トランザクション内でUpdateしたい時刻を使う
					cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

					// Updateクエリ実行
					string queryString1 = string.Format(queryBase, inParamStringBase.ToString());

					Database db = new Database();
					// A full chunk sends 2000 id parameters plus @UpdateTime.
					db.ExecuteCommand(queryString1, cmdParam.ToArray());

					// 次の処理のため初期化
					inParamStringBase = new StringBuilder();
					cmdParam = new List<IDbDataParameter>();
					paramNumber = 0;
				}

			});

			// Remainder below 2000 ids, same timestamp.
			if (inParamStringBase.Length > 0)
			{
				// トランザクション内でUpdateしたい時刻を使う
				cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

				// Updateクエリ実行
				string queryString1 = string.Format(queryBase, inParamStringBase.ToString());

				Database db = new Database();
				db.ExecuteCommand(queryString1, cmdParam.ToArray());
			}
		}

		/// <summary>
		/// 商品が変更されたので、紐付く予約明細のDrShoId、CrShoIdをUpdateする
		/// </summary>
		/// <param name="shoIdList">商品一覧</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefShoReserveEntry(List<int> shoIdList)
		{
			// No guard: a null list throws at ForEach. For each changed item, only that item
			// column is set to NULL; unlike the subaccount case nothing else on the line is
			// cleared.
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
			StringBuilder queryStringBase = new StringBuilder();
			queryStringBase.AppendFormat("UPDATE {0} SET ", ReserveEntryGateway.TableMap.Name);
			// Template slots: {0} is the item column, set to NULL and tested; {1} is the
			// parameter-name list.
			queryStringBase.Append("{0} = NULL");

			// Where句
			queryStringBase.Append(" WHERE ");

			// 商品に紐付く
			queryStringBase.Append(" {0} IN ({1});");

			string queryBase = queryStringBase.ToString();

			// In句
			StringBuilder inParamStringBase = new StringBuilder();
			int paramNumber = 0;
			shoIdList.ForEach(hojoId =>
			{
				paramNumber++;

				if (inParamStringBase.Length > 0) { inParamStringBase.Append(", "); }
				string paramName = string.Format("@ShoId{0}", paramNumber);
				inParamStringBase.Append(paramName);

				cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, hojoId));


				// 2000行ずつ出力
				if (cmdParam.Count >= 2000)
				{
					// Updateクエリ実行
					StringBuilder queryString1 = new StringBuilder();
					// Debit pass on DrShoId, then the credit pass on CrShoId in the same command
					// text.
					queryString1.AppendFormat(queryBase,
						"DrShoId",
						inParamStringBase.ToString());

					queryString1.AppendLine();	// 改行しておく

					queryString1.AppendFormat(queryBase,
						"CrShoId",
						inParamStringBase.ToString());

					Database db = new Database();
					// Both statements share one parameter array.
					db.ExecuteCommand(queryString1.ToString(), cmdParam.ToArray());

					// 次の処理のため初期化
					inParamStringBase = new StringBuilder();
					cmdParam = new List<IDbDataParameter>();
					paramNumber = 0;

				}

			});

			// Sends the remaining ids.
			if (inParamStringBase.Length > 0)
			{
				// Updateクエリ実行
				StringBuilder queryString1 = new StringBuilder();
				queryString1.AppendFormat(queryBase,
					"DrShoId",
					inParamStringBase.ToString());

				queryString1.AppendLine();	// 改行しておく

				queryString1.AppendFormat(queryBase,
					"CrShoId",
					inParamStringBase.ToString());

				Database db = new Database();
				db.ExecuteCommand(queryString1.ToString(), cmdParam.ToArray());
			}
		}
		#endregion

		#region 部門関連
		/// <summary>
		/// 部門が変更されたので、紐付いている予約のUpdateTimeを更新する
		/// </summary>
		/// <param name="buIdList">部門一覧</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void UpdateRefBuReserve(List<int> buIdList)
		{
			// 予約加工伝票ヘッダの更新
			UpdateRefBuReserveHeader(buIdList);
			// 予約加工伝票明細の更新
			UpdateRefBuReserveEntry(buIdList);
		}

		/// <summary>
		/// 部門が変更されたので、紐付く予約のヘッダーUpdateTimeを更新する
		/// </summary>
		/// <param name="buIdList">部門一覧</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefBuReserveHeader(List<int> buIdList)
		{
			// No guard: a null list throws at ForEach. Stamps UpdateTime on slips with a line
			// whose department id is in the list on either side; UpdateRefBuReserve runs this
			// before the entry update that nulls those columns.
			StringBuilder queryString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			// ベースクエリ
			queryString.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", ReserveGateway.TableMap.Name);
			// One timestamp shared by every chunk.
			DateTime updateTime = System.DateTime.Now;

			// Where句
			queryString.Append(" WHERE");

			// 部門に紐付く
			queryString.Append(" Id IN (");
			queryString.AppendFormat("SELECT DISTINCT ReserveId FROM {0}", ReserveEntryGateway.TableMap.Name);
			queryString.Append(" WHERE (DrBuId IN({0}) OR CrBuId IN({0}))");
			queryString.Append(");");

			string queryBase = queryString.ToString();

			// In句
			StringBuilder inParamStringBase = new StringBuilder();
			// paramNumber restarts at @BuId1 for each chunk.
			int paramNumber = 0;
			buIdList.ForEach(buId =>
			{
				paramNumber++;

				if (inParamStringBase.Length > 0) { inParamStringBase.Append(", "); }
				string paramName = string.Format("@BuId{0}", paramNumber);
				inParamStringBase.Append(paramName);

				cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, buId));


				// 2000行ずつ出力
				if (cmdParam.Count >= 2000)
				{
					// トランザクション内でUpdateしたい時刻を使う
					cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

					// Updateクエリ実行
					string queryString1 = string.Format(queryBase, inParamStringBase.ToString());

					Database db = new Database();
					// A full chunk sends 2000 id parameters plus @UpdateTime.
					db.ExecuteCommand(queryString1, cmdParam.ToArray());

					// 次の処理のため初期化
					inParamStringBase = new StringBuilder();
					cmdParam = new List<IDbDataParameter>();
					paramNumber = 0;
				}

			});

			// Remainder below 2000 ids, same timestamp.
			if (inParamStringBase.Length > 0)
			{
				// トランザクション内でUpdateしたい時刻を使う
				cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

				// Updateクエリ実行
				string queryString1 = string.Format(queryBase, inParamStringBase.ToString());

				Database db = new Database();
				db.ExecuteCommand(queryString1, cmdParam.ToArray());
			}
		}

		/// <summary>
		/// 部門が変更されたので、紐付く予約明細のDrBuId、CrBuIdをUpdateする
		/// </summary>
		/// <param name="buIdList">部門一覧</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefBuReserveEntry(List<int> buIdList)
		{
			// No guard: a null list throws at ForEach. Sets only the matching department column to
			// NULL, debit and credit sides in separate statements of one command.
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			// ベースクエリ
			StringBuilder queryStringBase = new StringBuilder();
			queryStringBase.AppendFormat("UPDATE {0} SET ", ReserveEntryGateway.TableMap.Name);
			// Template slots: {0} is the department column, set to NULL and tested; {1} is the
			// parameter-name list.
			queryStringBase.Append("{0} = NULL");

			// Where句
			queryStringBase.Append(" WHERE ");

			// 部門に紐付く
			queryStringBase.Append(" {0} IN ({1});");

			string queryBase = queryStringBase.ToString();

			// In句
			StringBuilder inParamStringBase = new StringBuilder();
			int paramNumber = 0;
			buIdList.ForEach(buId =>
			{
				paramNumber++;

				if (inParamStringBase.Length > 0) { inParamStringBase.Append(", "); }
				string paramName = string.Format("@BuId{0}", paramNumber);
				inParamStringBase.Append(paramName);

				cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, buId));


				// 2000行ずつ出力
				if (cmdParam.Count >= 2000)
				{
					// Updateクエリ実行
					StringBuilder queryString1 = new StringBuilder();
					// Debit pass on DrBuId, then credit pass on CrBuId.
					queryString1.AppendFormat(queryBase,
						"DrBuId",
						inParamStringBase.ToString());

					queryString1.AppendLine();	// 改行しておく

					queryString1.AppendFormat(queryBase,
						"CrBuId",
						inParamStringBase.ToString());

					Database db = new Database();
					// Both statements share one parameter array.
					db.ExecuteCommand(queryString1.ToString(), cmdParam.ToArray());

					// 次の処理のため初期化
					inParamStringBase = new StringBuilder();
					cmdParam = new List<IDbDataParameter>();
					paramNumber = 0;

				}
			});

			// 残りを保存
			if (inParamStringBase.Length > 0)
			{
				StringBuilder queryString1 = new StringBuilder();
				// The remainder is built the same way as a full chunk.
				queryString1.AppendFormat(queryBase,
					"DrBuId",
					inParamStringBase.ToString());

				queryString1.AppendLine();	// 改行しておく

				queryString1.AppendFormat(queryBase,
					"CrBuId",
					inParamStringBase.ToString());

				Database db = new Database();
				db.ExecuteCommand(queryString1.ToString(), cmdParam.ToArray());
			}
		}
		#endregion

		#region システムロックに使用する事業所に紐づく予約情報に対する処理
		/// <summary>
		/// システム事業所に紐付く予約情報を表示しなくさせるために、
		/// 予約明細の借方部門、貸方部門、予約ヘッダのシステム事業所を削除して、更新日時(UpdateTime)を更新する。
		/// </summary>
		/// <param name="mgrIdList">Reserveテーブルから存在しなくなるMgrIdList</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void UpdateRefMgrReserve(List<int> mgrIdList)
		{
			// Order matters: the entry update finds lines through their header's MgrId, and the
			// header update then sets MgrId to NULL, after which that subquery would match
			// nothing.
			UpdateRefMgrReserveEntry(mgrIdList);
			UpdateRefMgrReserveHeader(mgrIdList);
		}

		/// <summary>
		/// システム事業所に紐付く予約明細の借方部門、貸方部門を削除する。
		/// </summary>
		/// <param name="mgrIdList">Reserveテーブルから存在しなくなるMgrIdList</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefMgrReserveEntry(List<int> mgrIdList)
		{
			// No guard: a null list throws at ForEach. Clears both department columns on every
			// line of slips whose header MgrId is in the list; this template has a single {0} slot
			// for the name list.
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			StringBuilder queryStringBase = new StringBuilder();
			queryStringBase.AppendFormat("UPDATE {0} SET ", ReserveEntryGateway.TableMap.Name);
			queryStringBase.Append("DrBuId = NULL, CrBuId = NULL");

			// Where句
			queryStringBase.Append(" WHERE ");

			// 存在しなくなったシステム事業所に紐付く
			queryStringBase.Append(" ReserveId IN (");

			// システム事業所Idが一致する予約
			queryStringBase.AppendFormat(" SELECT Id FROM {0}", ReserveGateway.TableMap.Name);

			// Closes both the inner WHERE and the IN subquery; {0} is filled with @MgrId1, @MgrId2
			// and so on.
			queryStringBase.Append("  WHERE MgrId IN ({0}))");

			// DB作成できる2000回ずつ切り分けて保存
			string queryBase = queryStringBase.ToString();

			// In句
			StringBuilder inParamStringBase = new StringBuilder();
			int paramNumber = 0;
			// Each MgrId becomes its own Int32 parameter; names restart at @MgrId1 after each
			// chunk.
			mgrIdList.ForEach(buId =>
			{
				paramNumber++;

				if (inParamStringBase.Length > 0) { inParamStringBase.Append(", "); }
				string paramName = string.Format("@MgrId{0}", paramNumber);
				inParamStringBase.Append(paramName);

				cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, buId));

				// 2000行ずつ出力
				if (cmdParam.Count >= 2000)
				{
					// Updateクエリ実行
					string queryString1 = string.Format(queryBase, inParamStringBase.ToString());

					Database db = new Database();
					// No @UpdateTime here: UpdateRefMgrReserveHeader stamps the headers
					// afterwards.
					db.ExecuteCommand(queryString1, cmdParam.ToArray());

					// 次の処理のため初期化
					inParamStringBase = new StringBuilder();
					cmdParam = new List<IDbDataParameter>();
					paramNumber = 0;
				}
			});

			// 残りを保存
			if (inParamStringBase.Length > 0)
			{
				// Updateクエリ実行
				string queryString1 = string.Format(queryBase, inParamStringBase.ToString());

				Database db = new Database();
				// Remainder below 2000 ids.
				db.ExecuteCommand(queryString1, cmdParam.ToArray());
			}
		}

		/// <summary>
		/// 予約ヘッダのシステム事業所を削除して、更新日時(UpdateTime)を更新する。
		/// </summary>
		/// <param name="mgrIdList">Reserveテーブルから存在しなくなるMgrIdList</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefMgrReserveHeader(List<int> mgrIdList)
		{
			// One timestamp for every chunk. Clears MgrId and stamps UpdateTime on headers whose
			// MgrId is in the list, after the entry method has used those MgrId values.
			DateTime updateTime = System.DateTime.Now;
			StringBuilder queryString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
			// MgrId and UpdateTime are changed in the same statement, so a header leaving the list
			// is always stamped.
			queryString.AppendFormat("UPDATE {0} SET MgrId = NULL, UpdateTime = @UpdateTime", ReserveGateway.TableMap.Name);

			// Where句
			queryString.Append(" WHERE MgrId In ({0});");

			// DB作成できる2000回ずつ切り分けて保存
			StringBuilder inParamStringBase = new StringBuilder();
			int paramNumber = 0;
			string queryBase = queryString.ToString();
			mgrIdList.ForEach(mgrId =>
			{
				paramNumber++;

				if (inParamStringBase.Length > 0) { inParamStringBase.Append(", "); }
				// Same numbering as in the other methods; paramNumber.ToString() produces the same
				// text as formatting the integer.
				string paramName = string.Format("@MgrId{0}", paramNumber.ToString());
				inParamStringBase.Append(paramName);

				cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, mgrId));

				// 2000行ずつ出力
				if (cmdParam.Count >= 2000)
				{
					// トランザクション内でUpdateしたい時刻を使う
					cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
	
					// Updateクエリ実行
					string queryString1 = string.Format(queryBase, inParamStringBase.ToString());

					Database db = new Database();
					// A full chunk sends 2000 id parameters plus @UpdateTime.
					db.ExecuteCommand(queryString1, cmdParam.ToArray());

					// 次の処理のため初期化
					inParamStringBase = new StringBuilder();
					cmdParam = new List<IDbDataParameter>();
					paramNumber = 0;

				}
			});

			// 残りを保存
			if (inParamStringBase.Length > 0)
			{
				// トランザクション内でUpdateしたい時刻を使う
				cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

				// Updateクエリ実行
				string queryString1 = string.Format(queryBase, inParamStringBase.ToString());

				Database db = new Database();
				// Remainder below 2000 ids, same timestamp.
				db.ExecuteCommand(queryString1, cmdParam.ToArray());

			}
		}

		/// <summary>
		/// システム事業所が変更可能に変更されたので、
		/// 振分予約明細の借方部門、貸方部門から、処理中のシステム事業所の部門IDを削除する。
		/// </summary>
		/// <param name="mgrId">処理中のシステム事業所のId</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void UpdateAllBuReserve(int mgrId)
		{
			// Order matters: the header update finds slips through lines whose department columns
			// still point at deletable departments of mgrId, and the entry update then sets those
			// columns to NULL.
			UpdateAllBuReserveHeader(mgrId);
			UpdateAllBuReserveEntry(mgrId);
		}

		/// <summary>
		/// システム事業所が変更可能に変更されたので、
		/// 処理中のシステム事業所の削除可能な部門に紐付く予約ヘッダの更新日時(UpdateTime)を更新する。
		/// </summary>
		/// <param name="mgrId">処理中のシステム事業所のId</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateAllBuReserveHeader(int mgrId)
		{
			// Stamps UpdateTime on slips that have a line whose debit or credit department belongs
			// to mgrId and has Deletable = 1, sent as two UPDATE statements, one per side.
			StringBuilder queryStringBase = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			queryStringBase.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", ReserveGateway.TableMap.Name);

			// Where句
			queryStringBase.Append(" WHERE");

			// 処理中のシステム事業所IDに一致して削除可能な部門のIDに紐付く
			queryStringBase.Append(" Id IN (");
			queryStringBase.AppendFormat("SELECT {0} FROM {1} WHERE ", ReserveEntryGateway.ColumnMap.ReserveId, ReserveEntryGateway.TableMap.Name);
			// Template slots: {0} is the department column of one side and {1} the department
			// table. GROUP BY ReserveId makes the subquery return each slip once.
			queryStringBase.Append(" {0} IS NOT NULL AND {0} IN (SELECT Id FROM {1} WHERE MgrId = @MgrId AND Deletable = 1) GROUP BY ReserveId)");

			// 処理中のシステム事業所IDに一致して削除可能な部門のIDに紐付く予約明細情報（IDだけ取得したい）が無い場合は
			// 何もしない（UpdateTimeの更新もしない）ために、予約明細テーブルのReserveIdを取得している。

			// トランザクション内でUpdateしたい時刻を使う
			cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(System.DateTime.Now)));

			// 処理中のシステム事業所IDをセット（部門を絞り込むため、予約明細側も絞り込まれる）
			cmdParam.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));

			// The same @UpdateTime and @MgrId parameters serve both statements.
			string queryBase = queryStringBase.ToString();

			StringBuilder queryString = new StringBuilder();
			// Debit pass; a slip matched on both sides is updated twice with the same timestamp.
			queryString.AppendFormat(queryBase, ReserveEntryGateway.ColumnMap.DrBuId, BuGateway.TableMap.Name);
			// Newline between the two statements of the single command.
			queryString.AppendLine();	// 改行しておく
			queryString.AppendFormat(queryBase, ReserveEntryGateway.ColumnMap.CrBuId, BuGateway.TableMap.Name);

			// Updateクエリ実行
			Database db = new Database();
			// One command carries both statements.
			db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
		}

		/// <summary>
		/// システム事業所が変更可能に変更されたので、
		/// 振分予約明細の借方部門、貸方部門から、処理中のシステム事業所の部門IDを削除する。
		/// </summary>
		/// <param name="mgrId">処理中のシステム事業所のId</param>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateAllBuReserveEntry(int mgrId)
		{
			// Clears department references on lines that point at deletable departments of mgrId;
			// the header method must already have run, since it finds slips through these columns.
			StringBuilder queryStringBase = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			queryStringBase.AppendFormat("UPDATE {0} SET", ReserveEntryGateway.TableMap.Name);
			// Template slots: {0} is the department column of one side, set to NULL and tested;
			// {1} is the department table.
			queryStringBase.Append(" {0} = NULL");

			// Where句
			queryStringBase.Append(" WHERE {0} IS NOT NULL AND {0} IN (SELECT Id FROM {1} WHERE MgrId = @MgrId AND Deletable = 1)");

			// 処理中のシステム事業所IDに一致して削除可能な部門のIDを追加する
			cmdParam.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));

			string queryBase = queryStringBase.ToString();

			StringBuilder queryString = new StringBuilder();
			// Debit pass on DrBuId, then credit pass on CrBuId, both using @MgrId.
			queryString.AppendFormat(queryBase, ReserveEntryGateway.ColumnMap.DrBuId, BuGateway.TableMap.Name);
			queryString.AppendLine();	// 改行しておく
			queryString.AppendFormat(queryBase, ReserveEntryGateway.ColumnMap.CrBuId, BuGateway.TableMap.Name);

			// Updateクエリ実行
			Database db = new Database();
			// No sync log is written for these updates.
			db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());

		}
		#endregion


		#region クエリ以外

		#region 予約明細に紐付いていない予約情報を削除する
		/// <summary>
		/// 予約明細に紐付いていない予約ユーザー情報を削除します。
		/// </summary>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		private void DeleteNotExistsEntryReserveUser()
		{
			// Called by DeleteNotRefKmkReserve after the line cleanup; removes user rows whose
			// ReserveId has no remaining line rows.
			StringBuilder queryStringBase = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			queryStringBase.AppendFormat("DELETE FROM {0}", ReserveUserGateway.TableMap.Name);

			// Where句
			queryStringBase.Append(" WHERE ");

			// 予約明細が存在しない
			queryStringBase.AppendFormat("NOT EXISTS(SELECT ReserveId FROM {0} WHERE {0}.ReserveId = {1}.ReserveId)", ReserveEntryGateway.TableMap.Name, ReserveUserGateway.TableMap.Name);
			
			// Deleteクエリ実行
			Database db = new Database();
			// No sync log is written for this delete.
			db.ExecuteCommand(queryStringBase.ToString(), cmdParam.ToArray());
		}
		#endregion

		#region 予約明細に紐付いていない予約ヘッダ情報を削除する
		/// <summary>
		/// 予約明細に紐付いていない予約ヘッダ情報を削除します。
		/// </summary>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		private void DeleteNotExistsEntryReserveHeader()
		{
			// Runs after DeleteNotExistsEntryReserveUser in DeleteNotRefKmkReserve, so the users
			// of a header deleted here are already gone.
			StringBuilder queryStringBase = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			queryStringBase.AppendFormat("DELETE FROM {0}", ReserveGateway.TableMap.Name);

			// Where句
			queryStringBase.Append(" WHERE ");

			// 予約明細が存在しない
			queryStringBase.AppendFormat("NOT EXISTS(SELECT ReserveId FROM {0} WHERE ReserveId = {1}.Id)", ReserveEntryGateway.TableMap.Name, ReserveGateway.TableMap.Name);

			// Deleteクエリ実行
			Database db = new Database();
			// No sync log is written for this delete.
			db.ExecuteCommand(queryStringBase.ToString(), cmdParam.ToArray());
		}
		#endregion

		#region すべてのレコードを同期ログに出力する 用途は排他表示フォームのみ
		/// <summary>
		/// 対象となる全テーブルの同期ログを作成します
		/// </summary>
		[MethodException(ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void WriteSyncLog_AllRecordUpdate()
		{
			// Writes Update sync entries covering every row of the three tables without changing
			// any data, so a later sync refreshes all rows.
			LocalDatabase localDb = new LocalDatabase();

			// 担当者と明細と予約本体
			localDb.WriteSyncLog(ReserveUserGateway.TableMap.Name, SyncCommandType.Update, "ReserveId > 0");
			localDb.WriteSyncLog(ReserveEntryGateway.TableMap.Name, SyncCommandType.Update, "ReserveId > 0");
			// "Id > 0" and "ReserveId > 0" only cover rows with positive keys.
			localDb.WriteSyncLog(ReserveGateway.TableMap.Name, SyncCommandType.Update, "Id > 0");
		}
		#endregion

		/// <summary>
		/// 予約伝票からエンティティコレクションに該当行を抽出します。
		/// </summary>
		/// <param name="beCondition">抽出条件エンティティ</param>
		/// <returns>予約伝票のエンティティコレクション</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEReserve> Select(BEReserveCondition beCondition)
		{
			throw new System.NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 予約伝票からエンティティコレクションに該当行の行数を抽出します。
		/// </summary>
		/// <param name="beCondition">抽出条件エンティティ</param>
		/// <returns>予約伝票の件数</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int SelectCount(BEReserveCondition beCondition)
		{
			throw new System.NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 8％経過措置対象の仕訳を、10％税込みに変更する。
		/// </summary>
		/// <returns>処理件数</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Update8PercentTaxClass()
		{
			// 予約ヘッダと明細
			Database db = new Database();
			// The query text comes from UpdateTaxClassQueryCreator, given the header and line
			// tables, their key columns, the two tax class columns and an empty string; the
			// returned number is the affected-row count from ExecuteCommand.
			return db.ExecuteCommand(UpdateTaxClassQueryCreator.CreateUpdate8PercentTaxClassQueryWithEntry(
				"Reserve", "ReserveEntry", "Id", "ReserveId",
				new string[] { "DrTaxClassId", "CrTaxClassId" }, string.Empty));
		}

		#endregion

		#region ヘッダテーブル操作

		#region CreateFromReader
		/// <summary>
		/// DbDataReaderから予約伝票エンティティを作成します
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <returns>予約伝票エンティティ</returns>
		protected static BEReserve CreateFromReader(IDataReader reader)
		{
			// Reads the header columns by position, so ReserveGateway's SelectPhrase must list
			// them in exactly this order.
			BEReserve beReserve = new BEReserve();

			// DB取得時のカラム位置はエンティティのプロパティと異なるので順に初期化する
			int i = 0;
			// Id, the enum and count columns, the IntDate columns and Reserve1–3 use typed getters
			// that do not handle database NULL; Code, Name, Kana, MgrId and UpdateTime go through
			// the FromDB helpers.
			beReserve.Id = reader.GetInt32(i++);
			beReserve.Code = TableGateway.FromDBString(reader, i++);
			beReserve.Name = TableGateway.FromDBString(reader, i++);
			beReserve.Kana = TableGateway.FromDBString(reader, i++);
			beReserve.MgrId = TableGateway.FromDBInt(reader, i++);
			// Enum columns are stored as Int16 and cast without checking the value.
			beReserve.Type = (ReserveJournalType)reader.GetInt16(i++);
			beReserve.Month = (MonthFlags)reader.GetInt16(i++);
			beReserve.WeekIndex = (WeekIndexFlags)reader.GetInt16(i++);
			beReserve.Day = (Days)reader.GetInt16(i++);
			beReserve.DayOfWeek = (DayOfWeekFlags)reader.GetInt16(i++);
			// Dates are stored as Int32 and cast to IntDate, the same form BatchInsert and Update
			// write back with (int) casts.
			beReserve.ReserveDate = (IntDate)reader.GetInt32(i++);
			beReserve.TotalCount = reader.GetInt16(i++);
			beReserve.RemainCount = reader.GetInt16(i++);
			beReserve.LastRegistDate = (IntDate)reader.GetInt32(i++);
			beReserve.ScheduledDate = (IntDate)reader.GetInt32(i++);
			beReserve.HolidaySetting = (HolidaySetting)reader.GetInt16(i++);
			beReserve.JournalClass = (JournalClass)reader.GetInt16(i++);
			beReserve.Reserve1 = reader.GetInt32(i++);
			beReserve.Reserve2 = reader.GetInt32(i++);
			beReserve.Reserve3 = reader.GetInt32(i++);
			// UpdateTime is read through the helper, matching ToDBDateTime on write.
			beReserve.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

			return beReserve;
		}
		#endregion

		#region AppendWherePhrase
		/// <summary>
		/// 行抽出クエリにWHERE句を付加します。
		/// </summary>
		/// <param name="whereQuery">クエリ文字列とパラメータのリストのラッパー</param>
		/// <param name="beCondition">抽出条件エンティティ</param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEReserveCondition beCondition)
		{
			if (beCondition == null) { return; }
			// Id, Code, Name, Kana, MgrId and JournalClass filters are handed to
			// WhereQueryBuilderHelper with each operator, value and collection; the string filters
			// also receive sizes 4, 34 and 5, the same sizes BatchInsert declares for those
			// columns.
			WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, ReserveGateway.ColumnMap.Id, beCondition.Id, beCondition.IdCollection);
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, ReserveGateway.ColumnMap.Code, beCondition.Code, beCondition.CodeCollection, 4, false);
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, ReserveGateway.ColumnMap.Name, beCondition.Name, beCondition.NameCollection, 34);
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.KanaOperator, ReserveGateway.ColumnMap.Kana, beCondition.Kana, beCondition.KanaCollection, true, 5);
			WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.MgrIdOperator, ReserveGateway.ColumnMap.MgrId, beCondition.MgrId, beCondition.MgrIdCollection, 0);
			WhereQueryBuilderHelper.Append<JournalClass>(whereQuery, beCondition.JournalClassOperator, ReserveGateway.ColumnMap.JournalClass, beCondition.JournalClass, beCondition.JournalClassCollection);
		}
		#endregion

		#region Select
		/// <summary>
		/// 予約伝票から該当行を抽出します。
		/// </summary>
		/// <param name="beCondition">抽出条件エンティティ</param>
		/// <param name="withUpdlock">ロックするかどうか</param>
		/// <returns>予約伝票のエンティティコレクション</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEReserve> Select(BEReserveCondition beCondition, bool withUpdlock)
		{
			// Returns headers matching the condition, optionally locked, from the server or, with
			// ByCache, the local database; children are not loaded here, that is SelectWrapper's
			// job.
			List<BEReserve> beResult = new List<BEReserve>();

			ReserveGateway gw = new ReserveGateway();

			// WHERE句作成用ラッパー
			StringBuilder query = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

			// キャッシュを指定された場合はローカルDBを参照するように変更
			if (beCondition != null && beCondition.ByCache)
			{
				// With ByCache the gateway reads from the local database; SelectWrapper copies the
				// same flag so children follow.
				gw.DatabaseReader = new LocalDatabase();
			}

			// 検索フレーズを追加
			query.Append(gw.SelectPhrase);

			// ロック
			if (withUpdlock)
			{
				// The table-level hint goes right after SelectPhrase, before any WHERE.
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			// WHERE句を追加
			if (beCondition != null)
			{
				AppendWherePhrase(whereQuery, beCondition);
			}

			// 並び替え
			List<string> orderByColumns = new List<string>();
			// A null condition sorts by Code ascending.
			BEReserveCondition.OrderByType orderBy = (beCondition != null) ? beCondition.OrderBy : BEReserveCondition.OrderByType.Code;
			switch (orderBy)
			{
				case BEReserveCondition.OrderByType.Code:
					orderByColumns.AddRange(new string[] { ReserveGateway.ColumnMap.Code });
					break;
				case BEReserveCondition.OrderByType.ScheduledDate:
					// ScheduledDate order uses Code as the tie-break, so slips due the same day
					// keep a stable order.
					orderByColumns.AddRange(new string[] { ReserveGateway.ColumnMap.ScheduledDate, ReserveGateway.ColumnMap.Code });
					break;
			}

			// If OrderBy matches neither case, no ORDER BY is added.
			if (orderByColumns.Count > 0)
			{
				bool asc = (beCondition == null || beCondition.OrderByDirection);
				StringBuilder strOrderBy = new StringBuilder();
				strOrderBy.Append(" ORDER BY ");
				bool byCache = (beCondition != null && beCondition.ByCache);
				// Each column is rendered by DatabaseFactory.GetOrderbyColumn, which also receives
				// byCache, so the ORDER BY text can differ between server and local queries.
				strOrderBy.Append(string.Join(", ", orderByColumns.ConvertAll(column => DatabaseFactory.GetOrderbyColumn(column, asc, byCache)).ToArray()));
				query.Append(strOrderBy.ToString());
			}

			// The row-lock suffix goes last, after ORDER BY.
			if (withUpdlock)
			{
				// PostgreSQLのときはそれに合わせたヒントをつける
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// クエリの実行
			using (IDataReader reader = gw.ExecuteReader(query, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					beResult.Add(CreateFromReader(reader));
				}
			}

			// Headers come back with empty child data; nothing here fills DataList or
			// ReserveUserList.
			return beResult;
		}
		#endregion

		#region Insert
		/// <summary>
		/// 予約伝票に挿入します。
		/// </summary>
		/// <param name="beInsert">挿入するエンティティ</param>
		/// <returns>挿入済みのエンティティを返す</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEReserve Insert(BEReserve beInsert)
		{
			// SyncType DataAccess on the gateway takes the place of an explicit WriteSyncLog call
			// in this class.
			ReserveGateway gw = new ReserveGateway();
			gw.SyncType = DataSyncType.DataAccess;

			DAIdGenerator gen = new DAIdGenerator();
			// One new Id is taken from DAIdGenerator, and it overwrites any Id already set on the
			// entity.
			beInsert.Id = gen.New(ReserveGateway.TableMap.Name);
			// UpdateTime is set on the caller's entity before writing, so the returned object
			// carries the stored time.
			beInsert.UpdateTime = DateTime.Now;

			gw.Insert(
				beInsert.Id
				, beInsert.Code
				, beInsert.Name
				, TableGateway.ToDBString(beInsert.Kana)
				, TableGateway.ToDBInt(beInsert.MgrId)
				, (short)beInsert.Type
				, (short)beInsert.Month
				, (short)beInsert.WeekIndex
				, (short)beInsert.Day
				, (short)beInsert.DayOfWeek
				, (int)beInsert.ReserveDate
				, beInsert.TotalCount
				, beInsert.RemainCount
				, (int)beInsert.LastRegistDate
				, (int)beInsert.ScheduledDate
				, (short)beInsert.HolidaySetting
				, (short)beInsert.JournalClass
				, beInsert.Reserve1
				, beInsert.Reserve2
				, beInsert.Reserve3
				, TableGateway.ToDBDateTime(beInsert.UpdateTime)
			);

			// Returns the argument, now holding its new Id and UpdateTime.
			return beInsert;
		}
		#endregion

		#region Delete
		/// <summary>
		/// 予約伝票から該当行を削除します。
		/// </summary>
		/// <param name="beDelete">削除するエンティティ</param>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(BEReserve beDelete)
		{
			ReserveGateway gw = new ReserveGateway();
			gw.SyncType = DataSyncType.DataAccess;
			// Only the Id is used; the gateway's return value is passed back as the delete count.
			return gw.Delete(beDelete.Id);
		}

		/// <summary>
		/// 予約伝票から該当行を削除します。
		/// </summary>
		/// <param name="id">IDフィールドの値</param>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(int id)
		{
			ReserveGateway gw = new ReserveGateway();
			gw.SyncType = DataSyncType.DataAccess;
			// Same as the entity overload, keyed by the raw id.
			return gw.Delete(id);
		}
		#endregion

		#region Update
		/// <summary>
		/// 予約伝票の該当行を更新します。
		/// </summary>
		/// <param name="beUpdate">更新するエンティティ</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新済みのエンティティ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEReserve Update(BEReserve beUpdate, out int updatedCount)
		{
			ReserveGateway gw = new ReserveGateway();
			gw.SyncType = DataSyncType.DataAccess;

			// The caller's entity gets a new UpdateTime before the write, whether or not a row is
			// updated.
			beUpdate.UpdateTime = DateTime.Now;

			// Every header column is rewritten from the entity by Id; updatedCount is 0 when no
			// row has that Id.
			updatedCount = gw.Update(
				beUpdate.Id
				, beUpdate.Code
				, beUpdate.Name
				, TableGateway.ToDBString(beUpdate.Kana)
				, TableGateway.ToDBInt(beUpdate.MgrId)
				, (short)beUpdate.Type
				, (short)beUpdate.Month
				, (short)beUpdate.WeekIndex
				, (short)beUpdate.Day
				, (short)beUpdate.DayOfWeek
				, (int)beUpdate.ReserveDate
				, beUpdate.TotalCount
				, beUpdate.RemainCount
				, (int)beUpdate.LastRegistDate
				, (int)beUpdate.ScheduledDate
				, (short)beUpdate.HolidaySetting
				, (short)beUpdate.JournalClass
				, beUpdate.Reserve1
				, beUpdate.Reserve2
				, beUpdate.Reserve3
				, TableGateway.ToDBDateTime(beUpdate.UpdateTime)
			);

			return beUpdate;
		}
		#endregion

		#region ChangeCode
		/// <summary>
		/// 予約伝票のコードを変更します。
		/// </summary>
		/// <param name="beChangeCode">コードを変更するエンティティ</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新済みのエンティティ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEReserve ChangeCode(BEReserve beChangeCode, out int updatedCount)
		{
			// Changes only Code and UpdateTime for one header Id, leaving every other column as it
			// is.
			StringBuilder query = new StringBuilder();
			beChangeCode.UpdateTime = DateTime.Now;
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

			query.AppendFormat("UPDATE {0} SET Code = @Code, UpdateTime = @UpdateTime", ReserveGateway.TableMap.Name);
			// Code is sent as a fixed-length string of size 4, the same size BatchInsert declares
			// for the column.
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, beChangeCode.Code));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));
			// WhereQueryBuilder appends the Id condition and its parameter after the SET clause.
			whereQuery.Append<int>(ReserveGateway.ColumnMap.Id, beChangeCode.Id);

			ReserveGateway gw = new ReserveGateway();
			gw.SyncType = DataSyncType.DataAccess;
			// The parameters are copied into a new list for the gateway; updatedCount is 0 when
			// the Id does not exist.
			updatedCount = gw.ExecuteCommand(query, new List<IDbDataParameter>(whereQuery.GetParameterArray()));

			// Returns the argument with its new UpdateTime.
			return beChangeCode;
		}
		#endregion

		#region SyncCache
		/// <summary>
		/// 同期情報に記録された更新情報を使い、
		/// サーバーのデータをクライアントのデータベースに反映させます。
		/// </summary>
		/// <param name="subTableNames">同時に同期する子テーブル名</param>
		[MethodException(ExceptionVerbType.SyncCache)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int SyncCache(params string[] subTableNames)
		{
			LocalDatabase db = new LocalDatabase();
			ReserveGateway gw = new ReserveGateway();
			// The caller chooses which child tables are synchronised with the header; called with
			// no arguments, only the header table is named.
			return db.Synchronize(DataSyncType.DataAccess, gw.TableName, subTableNames);
		}
		#endregion

		#endregion
	}
}
