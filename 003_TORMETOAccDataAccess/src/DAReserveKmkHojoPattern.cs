/*
 * Reads and writes pattern headers in the "ReserveKmkHojoPattern" table and their entries in
 * "ReserveKmkHojoPatternEntry". The wrapper methods pair a header operation with the matching
 * entry operation. Inserts store the headers first, copy each header Id into its entries'
 * PatternId, then batch insert the entries. Updates delete every entry of the pattern, update the
 * header and insert the entry list again. Deletes remove entries before headers, and selects read
 * headers and then append their entries. Id lists are cut into blocks by SplitCollection so each
 * query gets a bounded IN list.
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
    /// Info and ErrCode below are the values handed to the exception context attribute, so the
    /// class attributes depend on these constants staying compile-time strings.
    /// </summary>
    [ExceptionContext(DAReserveKmkHojoPattern.Info, DAReserveKmkHojoPattern.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAReserveKmkHojoPattern : ContextBoundObject
    {
        #region Consts

        /// <summary> 一括挿入の明細判定上限数 </summary>
        private const int BatchInsertEntryMaxCount = 10;
        /// <summary> 一括挿入ブロック数 </summary>
        private const int BatchInsertBlockCount = 10;

        internal const string Info = "予約科目";
        internal const string ErrCode = "DARKH";

        #endregion

        #region パターンの挿入を行います。

        /// <summary>
        ///     パターンの挿入を行います。
        /// </summary>
        /// <param name="beInsert">挿入するパターンのデータ</param>
        /// <returns>挿入したデータ</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEReserveKmkHojoPattern InsertWrapper(BEReserveKmkHojoPattern beInsert)
        {
            // Insert gives beInsert a fresh Id and UpdateTime before the header row is written, so
            // it must run before the loop below reads beInsert.Id.
            this.Insert(beInsert);
            // Every entry's PatternId is overwritten with the new header Id, whatever value it
            // held before.
            beInsert.EntryList.ForEach(entry => { entry.PatternId = beInsert.Id; });
            // An empty entry list returns 0 without building a command, so a pattern with no
            // entries is still inserted.
            this.BatchInsertEntry(beInsert.EntryList);
            // The same instance is returned, now carrying the new Id and UpdateTime.
            return beInsert;
        }

        #endregion

        #region パターンの挿入を行います。（複数挿入）

        /// <summary>
        ///     パターンの挿入を行います。
        /// </summary>
        /// <param name="beInsertList">挿入するパターンのデータ</param>
        /// <returns>挿入したデータ</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEReserveKmkHojoPattern> BatchInsertWrapper(List<BEReserveKmkHojoPattern> beInsertList)
        {
            // The loop below reads pattern.Id after this call, so entries get whatever Id each
            // pattern carries once the batch insert returns.
            this.BatchInsert(beInsertList);
            var beInsertEntryList = new List<BEReserveKmkHojoPatternEntry>();
            // Entries of all patterns are gathered into one list so they go through a single batch
            // insert instead of one per pattern.
            beInsertList.ForEach(pattern =>
            {
                pattern.EntryList.ForEach(entry => { entry.PatternId = pattern.Id; });
                beInsertEntryList.AddRange(pattern.EntryList);
            });
            // With three patterns of 2, 0 and 4 entries, this inserts 6 entry rows in one command.
            this.BatchInsertEntry(beInsertEntryList);
            return beInsertList;
        }

        #endregion

        #region パターンの更新処理を行います。

        /// <summary>
        ///     パターンの更新処理を行います。
        /// </summary>
        /// <param name="beUpdate">更新対象のパターン</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新データ</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEReserveKmkHojoPattern UpdateWrapper(BEReserveKmkHojoPattern beUpdate, out int updatedCount)
        {
            // 明細削除
            var entryGateway = new ReserveKmkHojoPatternEntryGateway();
            // Every entry of the pattern is deleted first, so the update replaces the entry set.
            // Entries missing from beUpdate.EntryList are gone after this method.
            entryGateway.DeleteAll(beUpdate.Id);
            // 挿入
            var updatedPattern = this.Update(beUpdate, out updatedCount);
            // Update returns beUpdate itself, so the PatternId stamped here is the Id passed in.
            updatedPattern.EntryList.ForEach(entry => { entry.PatternId = updatedPattern.Id; });
            this.BatchInsertEntry(updatedPattern.EntryList);
            return updatedPattern;
        }

        #endregion

        #region パターンの削除を行います（単体）

        /// <summary>
        ///     パターンの削除を行います。
        /// </summary>
        /// <param name="beDelete">削除対象</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteWrapper(BEReserveKmkHojoPattern beDelete)
        {
            // 明細削除
            var entryGateway = new ReserveKmkHojoPatternEntryGateway();
            // The count adds entry rows to header rows. A pattern with 3 entries gives 3 here plus
            // 1 from Delete, 4 in all.
            var deletedCount = entryGateway.DeleteAll(beDelete.Id);

            // 実行
            deletedCount += this.Delete(beDelete);
            return deletedCount;
        }

        #endregion

        #region パターンの削除を行います（複数）

        /// <summary>
        ///     パターンの削除を行います。
        /// </summary>
        /// <param name="areaUserId">ユーザエリアID</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchDeleteWrapper(int areaUserId)
        {
            var deletedCount = 0;

            // One entry gateway is reused for every block of ids.
            var entryGateway = new ReserveKmkHojoPatternEntryGateway();
            // 削除対象取得
            var beSelectedList = this.Select(new BEReserveKmkHojoPatternCondition() { AreaUserId = areaUserId }, true);

            // 明細削除
            var beDeleteIdList = SplitCollection(beSelectedList.Select(pattern => pattern.Id), 2000);
            // The Select just above locks the user's headers and yields their Ids. These are cut
            // into blocks of 2000, and each block deletes the entries whose PatternId is in it.
            // For example, 4500 patterns give blocks of 2000, 2000 and 500.
            beDeleteIdList.ForEach(targetBlock =>
            {
                deletedCount += entryGateway.DeleteAll("PatternId", targetBlock);
            });

            // 実行
            deletedCount += new ReserveKmkHojoPatternGateway().DeleteAll(areaUserId);
            // Headers are then deleted by AreaUserId in one call, and the total adds both
            // deletions.
            return deletedCount;
        }

        #endregion

        #region パターンの取得を行います。

        /// <summary>
        ///     明細を含めてパターンを取得します。
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">UPDLOCKを付加する場合はtrue</param>
        /// <returns>取得したパターン</returns>
        [MethodException(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEReserveKmkHojoPattern> SelectWrapper(BEReserveKmkHojoPatternCondition beCondition, bool withUpdlock)
        {
            // Headers are read first and MargeEntry then appends their entries, using the same
            // lock flag for both queries.
            var beSelectedList = this.Select(beCondition, withUpdlock);
            this.MargeEntry(beSelectedList, withUpdlock);
            return beSelectedList;
        }

        /// <summary>
        ///     明細を含めてパターンを取得します。
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>取得したパターン</returns>
        [MethodException(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEReserveKmkHojoPattern> SelectWrapper(BEReserveKmkHojoPatternCondition beCondition)
        {
            // This overload reads without the lock hint.
            return this.SelectWrapper(beCondition, false);
        }

        #endregion

        #region RefEntryの整合を取る

        /// <summary>
        ///     指定リストによるRefEntryの整合性を取ります。
        /// </summary>
        /// <param name="type">削除対象の種別</param>
        /// <param name="idList">削除対象のID集合</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefEntry(EntryItemType type, List<int> idList)
        {
            // With an empty idList, no block is made and the loop body never runs. Nothing is
            // deleted, even an unmanaged type does not throw, and the early return below is taken.
            var beTargetIdList = SplitCollection(idList, 2000);
            var entryGateway = new ReserveKmkHojoPatternEntryGateway();
            // 更新時間を更新するパターンID
            var updatePatternIds = new List<int>();

            // Per block, the PatternIds of matching entries are collected before the entries are
            // deleted, because after the delete they can no longer be found.
            beTargetIdList.ForEach(targetBlock =>
            {
                switch (type)
                {
                    // Kmk ids match the KmkId column. SelectEntry is called with the lock flag so
                    // the rows to be deleted are locked while their PatternIds are read.
                    case EntryItemType.Kmk:
                        // 科目に紐づく明細を削除
                        updatePatternIds.AddRange(this.SelectEntry(null, targetBlock, null, true).Select(entry => entry.PatternId));
                        entryGateway.DeleteAll("KmkId", targetBlock);
                        // This return leaves only the lambda for the current block; the loop goes
                        // on with the next block.
                        return;
                    // These three types all match the HojoId column of the entry table.
                    case EntryItemType.Hojo:
                    case EntryItemType.Ginko:
                    case EntryItemType.Torihikisaki:
                        // 補助に紐づく明細を削除
                        updatePatternIds.AddRange(this.SelectEntry(null, null, targetBlock, true).Select(entry => entry.PatternId));
                        entryGateway.DeleteAll("HojoId", targetBlock);
                        return;
                    // Any other type throws on the first block, so nothing in this method runs
                    // past the loop.
                    default:
                        // 本機能では管理していないマスタの場合
                        throw new TormetoDAException("予約科目では管理していないマスターが指定されました。");
                }
            });

            // The list is never null here; the count check skips the timestamp update when no
            // entry matched.
            if (updatePatternIds == null || updatePatternIds.Count < 1)
            {
                return;
            }

            // 対象パターンの更新時間を更新
            this.BatchUpdateNewUpdateTime(updatePatternIds.Distinct().ToList());
        }

        #region 更新ヘルパー

        #region パターンの更新時間をバッチ更新で一括更新します。

        /// <summary>
        ///     パターンの更新時間をバッチ更新で一括更新します。
        /// </summary>
        /// <param name="idList">更新対象</param>
        protected virtual void BatchUpdateNewUpdateTime(List<int> idList)
        {
            // Distinct ids from UpdateRefEntry arrive here, so one pattern is touched only once
            // even if several of its entries were removed.
            var idListList = SplitCollection(idList, 2000);
            // One timestamp is taken before the loop, so every block gets the same UpdateTime.
            var now = DateTime.Now;

            idListList.ForEach(targetBlock =>
            {
                // Each block of at most 2000 ids is updated by its own gateway call.
                new ReserveKmkHojoPatternGateway().UpdateColumnOfUpdateTime(targetBlock, now);
            });
        }

        #endregion

        #endregion

        #endregion

        #region ヘルパー

        #region パターンの挿入を行います。（複数挿入）

        /// <summary>
        ///     バッチ挿入を実行します
        /// </summary>
        /// <param name="beInsertList">挿入対象のデータ</param>
        /// <returns>処理結果件数</returns>
        protected virtual int BatchInsert(List<BEReserveKmkHojoPattern> beInsertList)
        {
            // A null or empty list returns 0 without asking the id generator for numbers.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return 0;
            }

            #region 事前共通処理

            // 必須列の追加
            List<BatchCommandData<BEReserveKmkHojoPattern>> columnInfoList = new List<BatchCommandData<BEReserveKmkHojoPattern>>()
            {
                new BatchCommandData<BEReserveKmkHojoPattern>("Id",
                            DbType.Int32, null, entity => entity.Id),
                new BatchCommandData<BEReserveKmkHojoPattern>("AreaUserId",
                            DbType.Int32, null, entity => entity.AreaUserId),
                new BatchCommandData<BEReserveKmkHojoPattern>("Type",
                            DbType.Int16, null, entity => (short)entity.Type),
                new BatchCommandData<BEReserveKmkHojoPattern>("Name",
                            DbType.String, 40, entity => entity.Name),
                new BatchCommandData<BEReserveKmkHojoPattern>("UpdateTime",
                            DbType.DateTime, null, entity => TableGateway.ToDBDateTime(entity.UpdateTime))
            };

            // 対象でない件数をIDから差し引く
            var newCount = beInsertList.Count(target => target.Id == 0);
            // Only patterns whose Id is 0 are counted for the generator. With 5 patterns, 2 of
            // them at Id 0, newCount is 2. startId is passed to the command along with the block
            // count of 10. The column list above writes Id, AreaUserId, Type as short, Name at
            // size 40 and UpdateTime.
            var startId = new DAIdGenerator().New("ReserveKmkHojoPattern", newCount);
            var command =
                    new BatchInsertCommand<BEReserveKmkHojoPattern>(
                        "ReserveKmkHojoPattern", BatchInsertBlockCount, columnInfoList, null, startId);

            #endregion

            // The command result is returned as the count of rows handled.
            return command.Execute(beInsertList);
        }

        #endregion

        #region パターンの削除を行います（複数）

        /// <summary>
        ///     マージ処理を行う
        /// </summary>
        /// <param name="beTargetList">マージ対象</param>
        /// <param name="withUpdlock">UPDLOCKを付加する場合はtrue</param>
        protected virtual void MargeEntry(List<BEReserveKmkHojoPattern> beTargetList, bool withUpdlock)
        {
            // ToDictionary throws ArgumentException if two patterns share an Id, so the selected
            // list must hold distinct Ids.
            var beTargetDict = beTargetList.ToDictionary(target => target.Id);

            // Pattern ids are taken 100 at a time, one entry query per block. For example, 250
            // patterns make three queries of 100, 100 and 50 ids.
            SplitCollection(beTargetDict.Keys, 100).ForEach(targetBlock =>
            {
                // 各パターンの明細を取得
                var entryList = this.SelectEntry(targetBlock, null, null, withUpdlock);

                // The lookup groups the block's entries by PatternId so each pattern's entries are
                // found without scanning the list again.
                var entryLookUpWithPatternId = entryList.ToLookup(target => target.PatternId);
                targetBlock.ForEach(patternId =>
                {
                    // A pattern with no entries keeps its EntryList unchanged.
                    if (!entryLookUpWithPatternId.Contains(patternId))
                    {
                        // 明細が存在しない
                        return;
                    }

                    BEReserveKmkHojoPattern pattern;
                    // Block ids come from this dictionary's own keys, so this lookup finds each of
                    // them.
                    if (!beTargetDict.TryGetValue(patternId, out pattern))
                    {
                        // 明細の管理対象でない
                        return;
                    }

                    // Entries are appended, so anything already in EntryList stays ahead of the
                    // rows read here.
                    pattern.EntryList.AddRange(entryLookUpWithPatternId[patternId]);
                });
            });
        }

        /// <summary>
        ///     バッチ挿入を実行します。
        /// </summary>
        /// <param name="beInsertList">挿入対象のデータ</param>
        /// <returns>処理結果件数</returns>
        protected virtual int BatchInsertEntry(List<BEReserveKmkHojoPatternEntry> beInsertList)
        {
            // An empty list returns 0, which lets the wrappers pass patterns without entries.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return 0;
            }

            #region 事前共通処理

            // 必須列の追加
            var columnInfoList = new List<BatchCommandData<BEReserveKmkHojoPatternEntry>>()
            {
                new BatchCommandData<BEReserveKmkHojoPatternEntry>("PatternId",
                            DbType.Int32, null, entry => entry.PatternId),
                new BatchCommandData<BEReserveKmkHojoPatternEntry>("KmkId",
                            DbType.Int32, null, entry => TableGateway.ToDBInt(entry.KmkId)),
                new BatchCommandData<BEReserveKmkHojoPatternEntry>("HojoId",
                            DbType.Int32, null, entry => TableGateway.ToDBInt(entry.HojoId)),
            };

            // The start id is 0 here, unlike the header insert. The column list writes only
            // PatternId, KmkId and HojoId, the last two through ToDBInt.
            var command = new BatchInsertCommand<BEReserveKmkHojoPatternEntry>("ReserveKmkHojoPatternEntry", BatchInsertBlockCount, columnInfoList, null, 0);

            #endregion

            return command.Execute(beInsertList);
        }

        /// <summary>
        /// 明細を取得します
        /// </summary>
        /// <param name="patternIdList">パターンID</param>
        /// <param name="kmkIdList">科目ID</param>
        /// <param name="hojoIdList">補助ID</param>
        /// <param name="withUpdlock">UPDLOCKを付加する場合はtrue</param>
        /// <returns>全件[科目リストで検索した場合は条件に合致した明細のみ]</returns>
        protected virtual List<BEReserveKmkHojoPatternEntry> SelectEntry(List<int> patternIdList, List<int> kmkIdList, List<int> hojoIdList, bool withUpdlock)
        {
            var result = new List<BEReserveKmkHojoPatternEntry>();
            var gateway = new ReserveKmkHojoPatternEntryGateway();

            // SQL構文取得
            StringBuilder querySentenseBufferSb = new StringBuilder();
            // The where builder writes into the same StringBuilder as the select phrase, so the
            // order of the appends below sets the order of the SQL text.
            var whereQuery = new WhereQueryBuilder(querySentenseBufferSb);

            #region SELECT発行

            querySentenseBufferSb.Append(gateway.SelectPhrase);

            // Sql Server限定ヒント追加
            if (withUpdlock)
            {
                // The SQL Server hint goes right after the select phrase and before any WHERE
                // text.
                querySentenseBufferSb.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // 絞り込み条件
            AppendWherePhraseForEntry(whereQuery, patternIdList, kmkIdList, hojoIdList);

            // PostgreSQL限定ヒント追加
            if (withUpdlock)
            {
                // The PostgreSQL hint goes at the very end, after the WHERE text.
                querySentenseBufferSb.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // データ取得実行
            using (IDataReader reader = gateway.ExecuteReader(querySentenseBufferSb, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // Each row becomes one entry through the ordinal reader below.
                    result.Add(DAReserveKmkHojoPattern.CreateFromReaderForEntry(reader));
                }
            }
            #endregion

            // All filters that are null give every row of the entry table.
            return result;
        }

        /// <summary>
        /// WHERE 句を厳密に作成(明細)
        /// </summary>
        /// <param name="whereQuery">Where句生成オブジェクト</param>
        /// <param name="patternIdList">パターンID</param>
        /// <param name="kmkIdList">科目ID</param>
        /// <param name="hojoIdList">補助ID</param>
        private static void AppendWherePhraseForEntry(WhereQueryBuilder whereQuery, List<int> patternIdList, List<int> kmkIdList, List<int> hojoIdList)
        {
            // A null list adds no condition for that column. SelectEntry callers pass exactly one
            // non-null list: pattern ids from MargeEntry, and Kmk or Hojo ids from UpdateRefEntry.
            if (patternIdList != null)
            {
                WhereQueryBuilderHelper.Append<int>(whereQuery, WhereQueryOperator.CollectionInclude, "PatternId", 0, patternIdList);
            }

            if (kmkIdList != null)
            {
                WhereQueryBuilderHelper.Append<int>(whereQuery, WhereQueryOperator.CollectionInclude, "KmkId", 0, kmkIdList);
            }

            if (hojoIdList != null)
            {
                WhereQueryBuilderHelper.Append<int>(whereQuery, WhereQueryOperator.CollectionInclude, "HojoId", 0, hojoIdList);
            }
        }

        /// <summary>
        /// 明細情報を作成します。
        /// </summary>
        /// <param name="reader">読込結果</param>
        /// <returns>科目補助パターン明細情報</returns>
        private static BEReserveKmkHojoPatternEntry CreateFromReaderForEntry(IDataReader reader)
        {
            var entry = new BEReserveKmkHojoPatternEntry();
            // Columns are read by ordinal, so the gateway's select phrase must put PatternId,
            // KmkId and HojoId first and in that order.
            var cols = 0;
            entry.PatternId = reader.GetInt32(cols++);
            // KmkId and HojoId go through FromDBInt, the read side of the ToDBInt conversion used
            // when inserting.
            entry.KmkId = TableGateway.FromDBInt(reader, cols++);
            entry.HojoId = TableGateway.FromDBInt(reader, cols++);
            return entry;
        }
        #endregion

        #region 	コレクション一定数ごとに分割する

        /// <summary>
        /// 一定数ごとにコレクションを分割します
        /// </summary>
        /// <param name="targets">分割するコレクション</param>
        /// <param name="blockMaxCount">上限</param>
        /// <returns>分割したコレクション</returns>
        private static List<List<int>> SplitCollection(IEnumerable<int> targets, int blockMaxCount)
        {
            var result = new List<List<int>>();

            // An empty input returns an empty list, so the ForEach loops of the callers do
            // nothing.
            if (targets.Count() <= 0)
            {
                return result;
            }

            List<int> block = null;

            // 科目補助ID一覧を分割
            foreach (var target in targets)
            {
                // A new block starts when none exists or the current one is full. 4500 ids with a
                // limit of 2000 give blocks of 2000, 2000 and 500. A limit of 0 or less makes
                // every id its own block.
                if (block == null || block.Count >= blockMaxCount)
                {
                    // 要素数が上限に達している場合は新しいブロックを作成する
                    block = new List<int>();
                    // The block is added to the result before it is filled and then filled in
                    // place.
                    result.Add(block);
                }

                // 要素数を一定値に収める
                block.Add(target);
            }

            return result;
        }
        #endregion

        #region 基本操作

        /// <summary>
        /// パターン情報を作成します。
        /// </summary>
        /// <param name="reader">読込結果</param>
        /// <returns>科目補助パターン情報</returns>
        protected static BEReserveKmkHojoPattern CreateFromReader(IDataReader reader)
        {
            var pattern = new BEReserveKmkHojoPattern();
            var cols = 0;
            // Columns are read by ordinal: Id, AreaUserId, Type as Int16 cast to the enum, Name
            // and UpdateTime, matching the order of the gateway's select phrase.
            pattern.Id = reader.GetInt32(cols++);
            pattern.AreaUserId = reader.GetInt32(cols++);
            pattern.Type = (ReserveKmkHojoType)reader.GetInt16(cols++);
            pattern.Name = TableGateway.FromDBString(reader, cols++);
            pattern.UpdateTime = TableGateway.FromDBDateTime(reader, cols++);
            return pattern;
        }

        /// <summary>
        /// WHERE 句を作成
        /// </summary>
        /// <param name="whereQuery">Where句生成オブジェクト</param>
        /// <param name="beCondition">検索条件</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEReserveKmkHojoPatternCondition beCondition)
        {
            // A null condition adds no WHERE text, so every row is read.
            if (beCondition == null)
            {
                return;
            }

            // Each call gets the condition's operator, column name, single value and collection,
            // and the helper builds that column's condition from them.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.AreaUserIdOperator, "AreaUserId", beCondition.AreaUserId, beCondition.AreaUserIdCollection);
            WhereQueryBuilderHelper.Append<ReserveKmkHojoType>(whereQuery, beCondition.TypeOperator, "Type", beCondition.Type, beCondition.TypeCollection);
            // Name is given a length of 40, the same size used for the Name column in the batch
            // insert.
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 40);
        }

        /// <summary>
        /// パターンを取得します
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">UPDLOCKを付加する場合はtrue</param>
        /// <returns>条件に合致したパターン</returns>
        [MethodException(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEReserveKmkHojoPattern> Select(BEReserveKmkHojoPatternCondition beCondition, bool withUpdlock)
        {
            var result = new List<BEReserveKmkHojoPattern>();
            var gateway = new ReserveKmkHojoPatternGateway();

            // SQL構文取得
            StringBuilder querySentenseBufferSb = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(querySentenseBufferSb);

            // The hint placement and the order of appends follow the same layout as SelectEntry:
            // select phrase, SQL Server hint, WHERE, ORDER BY, PostgreSQL hint.
            querySentenseBufferSb.Append(gateway.SelectPhrase);

            // Sql Server限定ヒント追加
            if (withUpdlock)
            {
                querySentenseBufferSb.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // 絞り込み条件
            if (beCondition != null)
            {
                // AppendWherePhrase checks for null as well, so this guard only skips the call.
                AppendWherePhrase(whereQuery, beCondition);
            }

            // 並び順
            var orderByColumns = new List<string>();
            // Rows are ordered by Name when no condition is given or OrderBy is Name. Any other
            // OrderBy value adds no ORDER BY, and the row order is left to the database.
            if (beCondition == null || beCondition.OrderBy == BEReserveKmkHojoPatternCondition.OrderByType.Name)
            {
                orderByColumns.AddRange(new string[] { "Name" });
            }

            if (orderByColumns.Count > 0)
            {
                // With a null condition the asc argument is true; otherwise OrderByDirection is
                // passed through as is.
                bool asc = beCondition == null || beCondition.OrderByDirection;
                var orderBySb = new StringBuilder();
                orderBySb.Append(" ORDER BY ");
                // Each column is formatted by DatabaseFactory with the direction, and the results
                // are joined with commas.
                orderBySb.Append(string.Join(", ", orderByColumns.ConvertAll(column => DatabaseFactory.GetOrderbyColumn(column, asc)).ToArray()));
                querySentenseBufferSb.Append(orderBySb.ToString());
            }

            // PostgreSQL限定ヒント追加
            if (withUpdlock)
            {
                // This hint comes after ORDER BY, at the very end of the statement.
                querySentenseBufferSb.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // データ取得実行
            using (IDataReader reader = gateway.ExecuteReader(querySentenseBufferSb, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // One pattern per row is added in reader order, with an empty EntryList until
                    // MargeEntry fills it.
                    result.Add(CreateFromReader(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// パターンを挿入します
        /// </summary>
        /// <param name="beInsert">挿入対象</param>
        /// <returns>挿入したデータ</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEReserveKmkHojoPattern Insert(BEReserveKmkHojoPattern beInsert)
        {
            var gateway = new ReserveKmkHojoPatternGateway();
            // A new Id is always taken here, even when beInsert already has one. The batch path
            // instead counts only Ids of 0.
            beInsert.Id = new DAIdGenerator().New("ReserveKmkHojoPattern");
            // The timestamp is stored back on the entity, so the caller sees the same UpdateTime
            // that was written.
            beInsert.UpdateTime = DateTime.Now;
            // Type is written as a short, which matches the GetInt16 read in CreateFromReader.
            gateway.Insert(beInsert.Id, beInsert.AreaUserId, (short)beInsert.Type, beInsert.Name, TableGateway.ToDBDateTime(beInsert.UpdateTime));
            return beInsert;
        }

        /// <summary>
        /// パターンを削除します
        /// </summary>
        /// <param name="beDelete">削除対象</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEReserveKmkHojoPattern beDelete)
        {
            // Only the header row is deleted; its entries stay, which is why DeleteWrapper clears
            // them first.
            return new ReserveKmkHojoPatternGateway().Delete(beDelete.Id);
        }

        /// <summary>
        /// パターンを更新します
        /// </summary>
        /// <param name="beUpdate">更新対象</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新データ</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEReserveKmkHojoPattern Update(BEReserveKmkHojoPattern beUpdate, out int updatedCount)
        {
            var gateway = new ReserveKmkHojoPatternGateway();
            // UpdateTime is replaced with the current time, whatever value the caller supplied.
            beUpdate.UpdateTime = DateTime.Now;
            // The row is found by beUpdate.Id, and the count returned by the gateway is passed
            // back through updatedCount.
            updatedCount = gateway.Update(beUpdate.Id, beUpdate.AreaUserId, (short)beUpdate.Type, beUpdate.Name, TableGateway.ToDBDateTime(beUpdate.UpdateTime));
            return beUpdate;
        }

        #endregion
	
        #endregion
    }
}
