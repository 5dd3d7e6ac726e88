/*
 * Stores and loads file receive patterns (a header row) and their per-column entries (child rows)
 * through two table gateways, building SQL text in StringBuilders with matching parameter lists.
 * Select and SelectEntry each assemble a select phrase, optional lock hints, a WHERE clause taken
 * from a condition object and an ORDER BY, then map each row by column position. SelectWrapper
 * loads headers and then attaches their entries through MargeEntry in chunks of 100 ids.
 * InsertWrapper, UpdateWrapper and DeleteWrapper keep headers and entries in step, and
 * BatchInsertEntry sends entry INSERT statements in groups of up to 600.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// ファイル受入パターンの処理（DB）クラス
	/// </summary>
	[ExceptionContext("ファイル受入パターン", "DAFRP", ServerLayerType.DataAccess), LoggingContext(), SessionContext(SessionMode.FullAuto)]
	internal class DAFileReceivePattern : ContextBoundObject
	{
		/// <summary> Insert～Valuesの1ブロックの最大件数</summary>
		private const int BatchInsertEntryMaxCount = 600;
		/// <summary> Insert～Valuesの1クエリの件数</summary>
		private const int BatchInsertBlockCount = 500;

		/// <summary>
		/// Same text as the first argument of the ExceptionContext attribute on this class; ErrCode
		/// below matches its second argument.
		/// </summary>
		internal const string Info = "ファイル受入パターン";
		internal const string ErrCode = "DAFRP";

        /// <summary>
        /// Reads columns by ordinal 0 to 3 as Id, Type, Name, UpdateTime, so the column order of
        /// FileReceivePatternGateway.SelectPhrase must match exactly; Type is stored as a 16-bit
        /// integer and cast to ReceiveType.
        /// </summary>
        protected static BEFileReceivePattern CreateFromReader(IDataReader reader)
		{
            BEFileReceivePattern ret = new BEFileReceivePattern();

			int i = 0;

			ret.Id = reader.GetInt32(i++);
			ret.Type = (ReceiveType)reader.GetInt16(i++);
			ret.Name = TableGateway.FromDBString(reader, i++);
			ret.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

			return ret;
		}

        /// <summary>
        /// Reads ordinals 0 to 2 as FileReceivePatternId, ColumnNumber, ItemIndex, so it depends on
        /// the column order of FileReceivePatternEntryGateway.SelectPhrase.
        /// </summary>
        protected static BEFileReceivePatternEntry CreateEntryFromReader(IDataReader reader)
        {
            BEFileReceivePatternEntry ret = new BEFileReceivePatternEntry();

            int i = 0;

            ret.FileReceivePatternId = reader.GetInt32(i++);
            ret.ColumnNumber = reader.GetInt32(i++);
            ret.ItemIndex = reader.GetInt32(i++);

            return ret;
        }

		/// <summary>
		/// Adds filters on Id, Type and Name to the query that whereQuery writes into; a null
		/// condition adds no filter, so every row matches.
		/// </summary>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEFileReceivePatternCondition beCondition)
		{
            if (beCondition == null)
            { return; }

            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.TypeOperator, "Type", beCondition.Type, beCondition.TypeCollection);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 40);
		}

        /// <summary>
        /// Entries only filter by pattern: the condition's Id operator and values are applied to
        /// the FileReceivePatternId column, and the Type and Name fields are ignored.
        /// </summary>
        protected static void AppendWherePhraseForEntry(WhereQueryBuilder whereQuery, BEFileReceivePatternCondition beCondition)
        {
            if (beCondition == null)
            { return; }

            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "FileReceivePatternId", beCondition.Id, beCondition.IdCollection);
        }

        /// <summary>
        /// ファイル受入パターンの選択
        /// </summary>
        /// <param name="beCondition">検索条件オブジェクト</param>
        /// <param name="withUpdlock">アップデートロックを取得するか</param>
        /// <returns>選択されたファイル受入パターン情報</returns>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Select)]
        public virtual List<BEFileReceivePattern> Select(BEFileReceivePatternCondition beCondition, bool withUpdlock)
        {
            List<BEFileReceivePattern> ret = new List<BEFileReceivePattern>();

            FileReceivePatternGateway gateway = new FileReceivePatternGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            
            // Both lock-hint calls are made when withUpdlock is set: one right after the select
            // phrase, before WHERE, and one at the very end after ORDER BY; DatabaseFactory
            // decides what text each returns.
            queryString.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
                AppendWherePhrase(whereQuery, beCondition);

			List<string> sortOrders = new List<string>();
        	// An ORDER BY is added only when there is no condition or OrderBy is Name; any other
        	// OrderBy value leaves the row order unspecified.
        	if (beCondition == null || beCondition.OrderBy == BEFileReceivePatternCondition.OrderByType.Name)
        	{
				sortOrders.AddRange(new[] { "Name" });
        	}
			if (sortOrders.Count > 0)
			{
                // Ascending when the condition is null or OrderByDirection is true, descending
                // otherwise.
                bool asc = (beCondition == null || beCondition.OrderByDirection) ? true : false;
				StringBuilder sb = new StringBuilder();
				sb.Append(" ORDER BY ");
				sb.Append(string.Join(", ", sortOrders.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));
				queryString.Append(sb.ToString());
			}
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // whereQuery.Parameters holds the values bound to the WHERE placeholders that
            // AppendWherePhrase wrote into queryString.
            using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
					ret.Add(CreateFromReader(reader));
                }
            }

            return ret;
        }

        /// <summary>ファイル受入パターンのエントリをクエリを生成して複数件取得する</summary>
        /// <param name="beCondition">検索条件オブジェクト</param>
        /// <param name="withUpdlock">アップデートロックを取得するか</param>
        /// <returns>選択されたファイル受入パターンのエントリ一覧</returns>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Select)]
        public virtual List<BEFileReceivePatternEntry> SelectEntry(BEFileReceivePatternCondition beCondition, bool withUpdlock)
        {
            List<BEFileReceivePatternEntry> ret = new List<BEFileReceivePatternEntry>();

            FileReceivePatternEntryGateway gateway = new FileReceivePatternEntryGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            queryString.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
                AppendWherePhraseForEntry(whereQuery, beCondition);

            List<string> sortOrders = new List<string>();
            // Entries are always sorted by ColumnNumber, so each pattern's entry list comes back
            // in column order; the condition only chooses the direction.
            sortOrders.AddRange(new[] { "ColumnNumber" });
            string ascdesc = (beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC";
            string orderBy = " ORDER BY " + string.Join(", ", sortOrders.ConvertAll(s => String.Format("{0}{1}", s, ascdesc)).ToArray());
            queryString.Append(orderBy);
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    ret.Add(CreateEntryFromReader(reader));
                }
            }

            return ret;
        }

        /// <summary>
        /// ファイル受入パターンにトランザクションかけずに取得と明細の取得を行います。
        /// </summary>
        /// <param name="beCondition">検索条件オブジェクト</param>
        /// <returns>ファイル受入パターン</returns>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Select)]
		public virtual List<BEFileReceivePattern> SelectWrapper(BEFileReceivePatternCondition beCondition)
		{
			// Overload that never takes an update lock.
			return SelectWrapper(beCondition, false);
		}

		/// <summary>
		/// ファイル受入パターンにトランザクションかけずに取得と明細の取得を行います。
		/// </summary>
		/// <param name="beCondition">検索条件オブジェクト</param>
		/// <param name="withUpdlock">アップデートロックを取得するか</param>
		/// <returns>ファイル受入パターン</returns>
		[TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Select)]
		public virtual List<BEFileReceivePattern> SelectWrapper(BEFileReceivePatternCondition beCondition, bool withUpdlock)
		{
			// Headers are loaded first and their entries attached afterwards, so with withUpdlock
			// both the header and entry queries carry the lock hints.
			List<BEFileReceivePattern> ret = Select(beCondition, withUpdlock);

            MargeEntry(ret, withUpdlock);

			return ret;
		}

		/// <summary>
		/// ファイル受入情報をファイング受け入れパターンに突き合わせる
		/// </summary>
		/// <param name="beFileReceivePatternList">ファイル受入パターンリスト</param>
		/// <param name="withUpdlock">更新ロックを取得するか</param>
		protected virtual void MargeEntry(List<BEFileReceivePattern> beFileReceivePatternList, bool withUpdlock)
		{
			// Splits the patterns into blocks of at most 100 so each entry query has a bounded IN
			// list; for 250 patterns the blocks hold 100, 100 and 50.
			List<List<BEFileReceivePattern>> blockCollection = new List<List<BEFileReceivePattern>>();
			List<BEFileReceivePattern> block = new List<BEFileReceivePattern>();
			// The first block is added before the loop, so an empty input still yields one empty
			// block, which is skipped below and causes no query.
			blockCollection.Add(block);

			beFileReceivePatternList.ForEach(target =>
			{
				// Block is a captured variable; reassigning it here makes later patterns go into
				// the new block.
				if (block.Count == 100)
				{
					block = new List<BEFileReceivePattern>();
					blockCollection.Add(block);
				}

				block.Add(target);
			});

			blockCollection.ForEach(targetBlock =>
			{
				if (targetBlock.Count == 0)
				{
					return;
				}
				var beCondition = new BEFileReceivePatternCondition();
				// One query per block fetches the entries of every pattern in it via Id IN (...),
				// which AppendWherePhraseForEntry maps to FileReceivePatternId.
				beCondition.IdOperator = WhereQueryOperator.In;
				targetBlock.ForEach(target => beCondition.IdCollection.Add(target.Id));

				List<BEFileReceivePatternEntry> list = SelectEntry(beCondition, withUpdlock);
				// Groups the fetched entries by pattern id so each pattern takes its own entries
				// without scanning the whole list.
				var fileReceiveLookup = list.ToLookup(target => target.FileReceivePatternId);
				targetBlock.ForEach(target =>
				{
					if (fileReceiveLookup.Contains(target.Id))
					{
						// Entries are appended, not replacing what the list already holds, so
						// merging the same patterns twice gives duplicate entries.
						target.FileReceivePatternEntryList.AddRange(fileReceiveLookup[target.Id]);
					}
				});

			});
		}
        #region IDAFileReceivePattern命令
        /// <summary>
        /// ファイル受入パターンの作成
        /// </summary>
        /// <param name="beInsert">作成する情報</param>
        /// <returns>作成した情報</returns>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Create)]
        public virtual BEFileReceivePattern Insert(BEFileReceivePattern beInsert)
        {
            FileReceivePatternGateway gateway = new FileReceivePatternGateway();

            // An Id of 0 means no key yet, so a new one is drawn from DAIdGenerator under
            // "FileReceivePattern"; any non-zero Id is inserted as given.
            if (beInsert.Id == 0)
            {
                beInsert.Id = new DAIdGenerator().New("FileReceivePattern");
            }

            // The passed object is changed in place: its UpdateTime is set to local time now and
            // the same instance is returned.
            beInsert.UpdateTime = DateTime.Now;
            gateway.Insert(beInsert.Id,
                        (short)beInsert.Type,
                        beInsert.Name,
                        TableGateway.ToDBDateTime(beInsert.UpdateTime));

            return beInsert;
        }

        /// <summary>ファイル受入パターンのエントリをクエリを生成して複数件挿入する</summary>
        /// <param name="beInsertList">挿入情報</param>
        /// <returns>挿入件数</returns>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Create)]
        public virtual int BatchInsertEntry(List<BEFileReceivePatternEntry> beInsertList)
        {
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            FileReceivePatternEntryGateway gateway = new FileReceivePatternEntryGateway();
            int insertCount = 0;

            // Entries are sent as one batch of semicolon-separated INSERT statements, each with
            // its own numbered parameters.
            queryString = new StringBuilder();
            cmdParams = new List<IDbDataParameter>();

            int number = 0;
            beInsertList.ForEach((beInsert) =>
            {
                // The running number suffixes every parameter name so statements in one batch
                // don't clash: the second entry uses @FileReceivePatternId2, @ColumnNumber2 and
                // @ItemIndex2.
                string numberStr = (++number).ToString();
                queryString.Append("INSERT INTO ");
                queryString.Append("FileReceivePatternEntry");
                queryString.Append(" (");
                // The parameters created below cover exactly FileReceivePatternId, ColumnNumber
                // and ItemIndex, so gateway.ColumnList must name exactly these columns for every
                // placeholder to be bound.
                foreach (var column in gateway.ColumnList)
                {
                    queryString.Append(column);
                    queryString.Append(", ");
                }
                // 末尾の","を消しておく
                queryString.Remove(queryString.Length - 2, 2);

                queryString.Append(") VALUES (");
                // VALUESに値を追加
                foreach (var column in gateway.ColumnList)
                {
                    queryString.Append("@");
                    queryString.Append(column);
                    // AppendLine puts the number and then a line break after the parameter name;
                    // the following Remove of two characters drops only the trailing ", ".
                    queryString.AppendLine(numberStr);
                    queryString.Append(", ");
                }
                // 末尾の","を消しておく
                queryString.Remove(queryString.Length - 2, 2);
                queryString.Append(");");
                queryString.AppendLine();

                // SQLにパラメータ値を作成(パラメータ値を作成)
                cmdParams.Add(DatabaseFactory.CreateParameter("@FileReceivePatternId" + numberStr, DbType.Int32,
                    beInsert.FileReceivePatternId));
                cmdParams.Add(DatabaseFactory.CreateParameter("@ColumnNumber" + numberStr, DbType.Int32,
                    beInsert.ColumnNumber));
                cmdParams.Add(DatabaseFactory.CreateParameter("@ItemIndex" + numberStr, DbType.Int32,
                    beInsert.ItemIndex));

                // クエリが長くなってきた場合は、SQLを実行する
                if (number == BatchInsertEntryMaxCount)
                {
                    insertCount += gateway.ExecuteCommand(queryString, cmdParams);

                    // queryString is a captured variable, so this new builder is what the final
                    // check after the loop sees.
                    queryString = new StringBuilder();
                    // Cleared only after ExecuteCommand has used the list, so each batch runs with
                    // its own parameters.
                    cmdParams.Clear();
                    number = 0;
                }
            });

            // Runs the leftover statements; an empty input list builds no text and returns 0
            // without calling the database.
            if (queryString.Length > 0)
            {
                insertCount += gateway.ExecuteCommand(queryString, cmdParams);
            }
            // The sum of the counts returned by every ExecuteCommand call.
            return insertCount;
        }

        /// <summary>
        /// ファイル受入パターンを削除する
        /// </summary>
        /// <param name="beDelete">削除する情報</param>
        /// <returns>削除件数</returns>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(BEFileReceivePattern beDelete)
        {
            FileReceivePatternGateway gateway = new FileReceivePatternGateway();

            // Deletes the header row by Id only; entries are not touched here.
            return gateway.Delete(beDelete.Id);
        }

        /// <summary>ファイル受入パターンのエントリを削除する</summary>
        /// <param name="id">ファイル受入パターンID</param>
        /// <returns>削除件数</returns>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Delete)]
        public virtual int DeleteEntry(int id)
        {
            FileReceivePatternEntryGateway gateway = new FileReceivePatternEntryGateway();

            // The id is the pattern id, passed straight to the entry gateway's Delete.
            return gateway.Delete(id);
        }

        /// <summary>
        /// ファイル受入パターンにトランザクションをかけずに削除と明細削除を行います。
        /// </summary>
        /// <param name="beDelete">削除情報</param>
        /// <returns>削除した件数</returns>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Delete)]
        public virtual int DeleteWrapper(BEFileReceivePattern beDelete)
        {
            // Entries go first, then the header; the returned count comes only from the header
            // delete, and the entry count is discarded.
            DeleteEntry(beDelete.Id);

            return Delete(beDelete);
        }

        /// <summary>
        /// ファイル受入パターンの更新
        /// </summary>
        /// <param name="beUpdate">更新情報</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新結果</returns>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Update)]
        public virtual BEFileReceivePattern Update(BEFileReceivePattern beUpdate, out int updatedCount)
        {
            FileReceivePatternGateway gateway = new FileReceivePatternGateway();


            // As with Insert, the passed object is stamped with local time now and returned
            // itself.
            beUpdate.UpdateTime = DateTime.Now;
            // All of Type, Name and UpdateTime are written for the row with this Id; updatedCount
            // is whatever the gateway reports.
            updatedCount = gateway.Update(beUpdate.Id,
                (short)beUpdate.Type,
                beUpdate.Name,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }

		/// <summary>
		/// ファイル受入パターンの更新
		/// </summary>
		/// <param name="beUpdate">更新情報</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新結果</returns>
		[TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Update)]
		public virtual BEFileReceivePattern UpdateWrapper(BEFileReceivePattern beUpdate, out int updatedCount)
		{
			// Replaces the entries rather than merging them: all stored entries of this pattern
			// are deleted and the list on beUpdate is inserted again, whatever updatedCount turns
			// out to be.
			DeleteEntry(beUpdate.Id);

			BEFileReceivePattern ret = Update(beUpdate, out updatedCount);

			// Every entry is stamped with the header Id so the reinserted rows belong to this
			// pattern even if they carried another id.
			ret.FileReceivePatternEntryList.ForEach(beFileReceivePatternEntry =>
			{
				beFileReceivePatternEntry.FileReceivePatternId = ret.Id;
			});
			BatchInsertEntry(ret.FileReceivePatternEntryList);

			return ret;
		}

        /// <summary>
        /// ファイル受入パターンの作成と明細作成を行います。
        /// </summary>
        /// <param name="beInsert">作成情報</param>
        /// <returns>作成した情報</returns>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Create)]
        public virtual BEFileReceivePattern InsertWrapper(BEFileReceivePattern beInsert)
        {
			// Insert may generate the Id, so the entries are stamped only after it returns,
			// ensuring they point at the stored header.
			BEFileReceivePattern ret = Insert(beInsert);
			ret.FileReceivePatternEntryList.ForEach(target => target.FileReceivePatternId = ret.Id);
			BatchInsertEntry(ret.FileReceivePatternEntryList);

            return ret;
        }
        #endregion

        /// <summary>ファイル受入パターンの件数数を取得する</summary>
        /// <param name="beCondition">ファイル受入パターン検索条件オブジェクト</param>
        /// <returns>ファイル受入パターン件数</returns>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Select)]
        public virtual int SelectCount(BEFileReceivePatternCondition beCondition)
        {
            FileReceivePatternGateway gateway = new FileReceivePatternGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            queryString.Append(gateway.SelectCountPhrase);
            if (beCondition != null)
            { 
                AppendWherePhrase(whereQuery, beCondition); 
            }

            // Applies the same filters as Select but no ordering or lock hint; the scalar is cast
            // directly to int.
            return (int)gateway.ExecuteScalar(queryString, whereQuery.Parameters);
        }
	}
}
