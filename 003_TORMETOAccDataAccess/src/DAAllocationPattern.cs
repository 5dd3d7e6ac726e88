/*
 * Reads and writes allocation patterns together with their child source and destination rows, and
 * cleans those tables when master records they point to are removed. Reads load the pattern rows
 * first and then fetch sources and destinations in chunks of pattern ids, joining them to the
 * patterns in memory through dictionaries keyed by pattern id and source id. Writes go parent
 * first: patterns get generated ids, those ids are stamped onto sources, sources get their own
 * generated ids, and both ids are then stamped onto destinations before those are inserted;
 * deletes run the other way round, destinations first. The master-reference methods first give
 * affected patterns a new UpdateTime, then delete or null the referencing child rows, sending the
 * id lists as numbered IN parameters in fixed-size chunks.
 */
namespace TORMETO.Acc.DataAccess
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.BaseFramework;
    using TORMETO.BaseFramework.DataAccess;
    using TORMETO.BaseFramework.DB;

    /// <summary>
    /// 配賦パターンエンティティのデータアクセスレイヤ実装クラス
    /// </summary>
    [ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
    [SessionContext(SessionMode.FullAuto)]
    [LoggingContext]
    internal class DAAllocationPattern : ContextBoundObject
    {
        /// <summary>
        /// Passed as the batch size argument to every BatchInsertCommand and BatchUpdateCommand
        /// built here. Multiplied by ten (10 × 10 = 100), it is also the number of pattern ids
        /// collected into one IN condition before SelectWrapper and SelectEntrySimpleWrapper query
        /// the child tables.
        /// </summary>
        private const int MaxCount = 10;

        /// <summary>
        /// Flush threshold for the numbered IN parameters of the destination deletes for Kmk, Hojo,
        /// Sho, Mgr and Bu, and of the Mgr and Bu source deletes; the other chunked statements
        /// flush at a literal 2000 instead. With 2500 ids and this value a statement runs three
        /// times, with 1000, 1000 and 500 parameters.
        /// </summary>
        private const int AllocationDestinationMaxIdCount = 1000;

        #region データアクセスレイヤ標準

        /// <summary>
        /// Context label handed to the ExceptionContext attribute on the class, together with
        /// ErrCode.
        /// </summary>
        internal const string Info = "配賦パターン";

        /// <summary>
        /// Error code prefix handed to the ExceptionContext attribute on the class.
        /// </summary>
        internal const string ErrCode = "DAALP";

        #endregion

        #region エントリまで取得するメソッド

        /// <summary>
        /// エントリレコードも取得する処理
        /// </summary>
        /// <param name="beAllocationPatternList">配賦パターンリスト</param>
        /// <param name="beCondition">条件</param>
        /// <param name="withUpdlock">テーブルを更新可能ロックにするか</param>
        private void SelectEntry(List<BEAllocationPattern> beAllocationPatternList
                               , BEAllocationPatternCondition beCondition
                               , bool withUpdlock
                               )
        {
            // 配賦元マスタレコード取得
            List<BEAllocationSource> beAllocationSourceList = this.SelectSource(beCondition, withUpdlock);

            // 配賦先マスタレコード取得
            List<BEAllocationDestination> beAllocationDestinationList = this.SelectDestination(beCondition, withUpdlock);

            // Attaches the rows just read to the patterns. The caller passes the whole pattern
            // list, but the rows only cover the ids in beCondition, so patterns outside the
            // current chunk find no dictionary entry and are left as they are; calling this once
            // per chunk therefore fills each pattern in exactly one call, as long as each id falls
            // into one chunk.
            this.MargeEntry(beAllocationPatternList, beAllocationSourceList, beAllocationDestinationList);
        }

        /// <summary>
        /// 配賦パターンと配賦元と配賦先の情報を関連付ける
        /// </summary>
        /// <param name="beAllocationPatternList">配賦パターンリスト</param>
        /// <param name="beAllocationSourceList">配賦元リスト</param>
        /// <param name="beAllocationDestinationList">配賦先リスト</param>
        private void MargeEntry(List<BEAllocationPattern> beAllocationPatternList
                              , List<BEAllocationSource> beAllocationSourceList
                              , List<BEAllocationDestination> beAllocationDestinationList
                              )
        {
            // 配賦元パターンID検索用辞書作成
            Dictionary<int, List<BEAllocationSource>> beAllocationSourceDictionary = new Dictionary<int, List<BEAllocationSource>>();
            // Groups sources by AllocationPatternId, keeping the order in which the query returned
            // them: the first source seen for a pattern creates its list, later ones are appended
            // to it.
            beAllocationSourceList.ForEach(source =>
                                               {
                                                   if (!beAllocationSourceDictionary.ContainsKey(source.AllocationPatternId))
                                                   {
                                                       List<BEAllocationSource> sourceList = new List<BEAllocationSource>();
                                                       sourceList.Add(source);
                                                       beAllocationSourceDictionary.Add(source.AllocationPatternId, sourceList);
                                                       // return only ends this lambda call; it acts like
                                                       // continue so the source just stored is not added a
                                                       // second time by the append below.
                                                       return;
                                                   }

                                                   beAllocationSourceDictionary[source.AllocationPatternId].Add(source);
                                               });

            // 配賦先配賦元ID検索ようDictionary作成
            Dictionary<int, List<BEAllocationDestination>> beAllocationDestinationListDictionary = new Dictionary<int, List<BEAllocationDestination>>();
            // Destinations are grouped by AllocationSourceId, not by pattern, because in this full
            // form each destination belongs under the source that owns it; rows built by
            // CreateDestinationFromReader carry both ids.
            beAllocationDestinationList.ForEach(destination =>
                                                    {
                                                        if (!beAllocationDestinationListDictionary.ContainsKey(destination.AllocationSourceId))
                                                        {
                                                            List<BEAllocationDestination> destinationList = new List<BEAllocationDestination>();
                                                            destinationList.Add(destination);
                                                            beAllocationDestinationListDictionary.Add(destination.AllocationSourceId, destinationList);
                                                            return;
                                                        }

                                                        beAllocationDestinationListDictionary[destination.AllocationSourceId].Add(destination);
                                                    });

            // Hands each source its destinations, matched by source Id. A source with no
            // destination rows keeps its list as it was. AddRange appends, so merging the same
            // rows twice would leave each destination listed twice under its source.
            beAllocationSourceList.ForEach(source =>
                                               {
                                                   List<BEAllocationDestination> destinationList = null;
                                                   if (beAllocationDestinationListDictionary.TryGetValue(source.Id, out destinationList))
                                                   {
                                                       source.AllocationDestinationList.AddRange(destinationList);
                                                   }
                                               });

            // Last, each pattern receives its sources, matched by pattern Id. A pattern with no
            // source rows is left unchanged, and sources whose pattern is not in the list are
            // simply not attached anywhere.
            beAllocationPatternList.ForEach(pattern =>
                                                {
                                                    List<BEAllocationSource> sourceList = null;
                                                    if (beAllocationSourceDictionary.TryGetValue(pattern.Id, out sourceList))
                                                    {
                                                        pattern.AllocationSourceList.AddRange(sourceList);
                                                    }
                                                });
        }

        /// <summary>
        /// 配賦パターンと配賦元と配賦先の情報を関連付ける
        /// 配賦先金額一律配賦用
        /// </summary>
        /// <param name="beAllocationPatternList">配賦パターンリスト</param>
        /// <param name="beAllocationSourceList">配賦元リスト</param>
        /// <param name="beAllocationDestinationList">配賦先リスト</param>
        private void MargeEntrySimple(List<BEAllocationPattern> beAllocationPatternList
                              , List<BEAllocationSource> beAllocationSourceList
                              , List<BEAllocationDestination> beAllocationDestinationList
                              )
        {
            // 配賦元パターンID検索用辞書作成
            Dictionary<int, List<BEAllocationSource>> beAllocationSourceDictionary = new Dictionary<int, List<BEAllocationSource>>();
            // Same grouping of sources by pattern id as in MargeEntry, including the
            // return-as-continue inside the lambda.
            beAllocationSourceList.ForEach(source =>
                                               {
                                                   if (!beAllocationSourceDictionary.ContainsKey(source.AllocationPatternId))
                                                   {
                                                       List<BEAllocationSource> sourceList = new List<BEAllocationSource>();
                                                       sourceList.Add(source);
                                                       beAllocationSourceDictionary.Add(source.AllocationPatternId, sourceList);
                                                       return;
                                                   }

                                                   beAllocationSourceDictionary[source.AllocationPatternId].Add(source);
                                               });

            // 配賦先パターンID検索ようDictionary作成
            Dictionary<int, List<BEAllocationDestination>> beAllocationDestinationListDictionary = new Dictionary<int, List<BEAllocationDestination>>();
            // Here destinations are grouped by AllocationPatternId, because the rows built by
            // CreateDestinationSimpleFromReader carry no AllocationSourceId. For example,
            // destinations d1, d2 for pattern 7 and d3 for pattern 9 become {7: [d1, d2], 9:
            // [d3]}.
            beAllocationDestinationList.ForEach(destination =>
                                                    {
                                                        if (!beAllocationDestinationListDictionary.ContainsKey(destination.AllocationPatternId))
                                                        {
                                                            List<BEAllocationDestination> destinationList = new List<BEAllocationDestination>();
                                                            destinationList.Add(destination);
                                                            beAllocationDestinationListDictionary.Add(destination.AllocationPatternId, destinationList);
                                                            return;
                                                        }

                                                        beAllocationDestinationListDictionary[destination.AllocationPatternId].Add(destination);
                                                    });
            // Sources are attached first so that, for every pattern with source rows,
            // AllocationSourceList[0] exists when the destinations are placed in the next loop.
            beAllocationPatternList.ForEach(pattern =>
                                                {
                                                    List<BEAllocationSource> sourceList = null;
                                                    if (beAllocationSourceDictionary.TryGetValue(pattern.Id, out sourceList))
                                                    {
                                                        pattern.AllocationSourceList.AddRange(sourceList);
                                                    }
                                                });

            // Every destination of a pattern goes under that pattern's first source, whichever
            // source owns it in the database. A pattern that has destination rows must therefore
            // have at least one source in its list, otherwise the index 0 access throws
            // ArgumentOutOfRangeException.
            beAllocationPatternList.ForEach(pattern =>
                                                {
                                                    List<BEAllocationDestination> destinationList = null;
                                                    if (beAllocationDestinationListDictionary.TryGetValue(pattern.Id, out destinationList))
                                                    {
                                                        pattern.AllocationSourceList[0].AllocationDestinationList.AddRange(destinationList);
                                                    }
                                                });
        }

        #endregion

        #region ラップするメソッド（Attribute有り）

        /// <summary>
        /// エントリレコードも取得する処理
        /// </summary>
        /// <param name="beCondition">条件</param>
        /// <param name="withUpdlock">ロック</param>
        /// <returns>配賦パターンリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationPattern> SelectWrapper(BEAllocationPatternCondition beCondition, bool withUpdlock)
        {
            // Loads the pattern rows on their own first, with the caller's condition, ordering and
            // lock flag; their ids then drive the chunked child queries below, which receive the
            // same withUpdlock value.
            List<BEAllocationPattern> beAllocationPatternList = this.Select(beCondition, withUpdlock);

            // A separate condition is built for the child queries. AppendWherePhraseForSource and
            // AppendWherePhraseForDestination read only its Id operator and IdCollection,
            // comparing them with the AllocationPatternId column through IN.
            BEAllocationPatternCondition selectBlockCondition = new BEAllocationPatternCondition();
            selectBlockCondition.IdOperator = WhereQueryOperator.In;

            // With a null beCondition the child condition keeps its default ordering settings; the
            // child queries add no ORDER BY either way.
            if (beCondition != null)
            {
                selectBlockCondition.OrderBy = beCondition.OrderBy;
                selectBlockCondition.OrderByDirection = beCondition.OrderByDirection;
            }

            // Collects pattern ids and flushes every MaxCount * 10 = 100 ids. With 250 patterns,
            // SelectEntry runs for the first 100 ids and the next 100 here, and the last 50 are
            // sent by the check after the loop.
            beAllocationPatternList.ForEach(beAllocationPattern =>
            {
                selectBlockCondition.IdCollection.Add(beAllocationPattern.Id);

                if (selectBlockCondition.IdCollection.Count == DAAllocationPattern.MaxCount * 10)
                {
                    this.SelectEntry(beAllocationPatternList, selectBlockCondition, withUpdlock);
                    // Clearing after each flush limits each child query to its own chunk, so no
                    // pattern receives the same children twice.
                    selectBlockCondition.IdCollection.Clear();
                }
            });

            // Sends the ids left after the last full chunk; an empty pattern list skips the child
            // queries entirely.
            if (selectBlockCondition.IdCollection.Count != 0)
            {
                this.SelectEntry(beAllocationPatternList, selectBlockCondition, withUpdlock);
            }

            // The same list Select returned, with sources and their destinations attached.
            return beAllocationPatternList;
        }

        /// <summary>
        /// エントリレコードも取得する処理
        /// </summary>
        /// <param name="beCondition">条件</param>
        /// <returns>配賦パターンリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationPattern> SelectWrapper(BEAllocationPatternCondition beCondition)
        {
            // Same as the two-argument overload, reading without update locks.
            return this.SelectWrapper(beCondition, false);
        }

        /// <summary>
        /// エントリレコードも取得する処理
        /// 配賦先金額一律配賦用
        /// </summary>
        /// <param name="patternList">配賦パターンリスト</param>
        /// <returns>配賦パターンリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationPattern> SelectEntrySimpleWrapper(List<BEAllocationPattern> patternList, bool withUpdlock)
        {
            // Child rows from every chunk are gathered into these two lists and merged once at the
            // end, unlike SelectWrapper, which merges after every chunk.
            List<BEAllocationSource> sourceList = new List<BEAllocationSource>();
            List<BEAllocationDestination> destList = new List<BEAllocationDestination>();

            int count = 0;
            // The patterns themselves are not reread; only the Id of each given pattern is used,
            // in an IN condition on the child tables.
            BEAllocationPatternCondition selectBlockCondition = new BEAllocationPatternCondition() { IdOperator = WhereQueryOperator.In };

            // 配賦パターンテーブル、配賦元マスタ、配賦先マスタ、配賦元マスタ
            patternList.ForEach(item =>
                {
                    // count mirrors IdCollection.Count; it triggers a flush at 100 ids and is
                    // reset together with the collection.
                    count++;

                    selectBlockCondition.IdCollection.Add(item.Id);

                    if (count == DAAllocationPattern.MaxCount * 10)
                    {
                        // The reduced queries return few columns: sources with their Id, pattern
                        // id, MgrId, BuId, KmkId and AllocationBasisId, and destinations collapsed
                        // to distinct pattern, Mgr, Bu and Kmk combinations.
                        sourceList.AddRange(this.SelectSourceSimple(selectBlockCondition, withUpdlock));
                        destList.AddRange(this.SelectDestinationSimple(selectBlockCondition, withUpdlock));
                        count = 0;

                        selectBlockCondition.IdCollection.Clear();
                    }
                 });

            // Ids left after the last full chunk. With an empty list no query runs, and the merge
            // below finds nothing to attach.
            if (count > 0)
            {
                sourceList.AddRange(this.SelectSourceSimple(selectBlockCondition, withUpdlock));
                destList.AddRange(this.SelectDestinationSimple(selectBlockCondition, withUpdlock));
            }

            // Attaches rows to the caller's own pattern objects, appending to their existing
            // source lists; every destination lands under the first source of its pattern.
            this.MargeEntrySimple(patternList, sourceList, destList);

            // Returns the same list instance that was passed in.
            return patternList;
        }

        /// <summary>
        /// エントリレコードも取得する処理
        /// 配賦先金額一律配賦用
        /// </summary>
        /// <param name="patternList">配賦パターンリスト</param>
        /// <returns>配賦パターンリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationPattern> SelectEntrySimpleWrapper(List<BEAllocationPattern> patternList)
        {
            // Same as the two-argument overload, reading without update locks.
            return this.SelectEntrySimpleWrapper(patternList, false);
        }

        /// <summary>
        /// ラップして一括登録するメソッド
        /// </summary>
        /// <param name="beInsertList">配賦パターンリスト</param>
        /// <returns>配賦パターンリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationPattern> BatchInsertWrapper(List<BEAllocationPattern> beInsertList)
        {
            // Collect the children of all patterns so each level goes to the database in a single
            // batch call.
            List<BEAllocationSource> targetSourceList = new List<BEAllocationSource>();
            List<BEAllocationDestination> targetDestinationList = new List<BEAllocationDestination>();

            // 配賦パターンを追加
            List<BEAllocationPattern> addList = beInsertList;
            // Inserts the patterns; the loop below reads pattern.Id, so it depends on BatchInsert
            // having put the generated ids on the entities. Empty input inserts nothing at every
            // level; the list must not be null, because ForEach is called on it afterwards.
            this.BatchInsert(addList);

            // Stamps each pattern's new Id on its sources, then gathers those sources into one
            // list for the batch insert.
            addList.ForEach(pattern =>
                                {
                                    pattern.AllocationSourceList.ForEach(source => { source.AllocationPatternId = pattern.Id; });
                                    targetSourceList.AddRange(pattern.AllocationSourceList);
                                });

            // 配賦元情報を追加
            this.BatchInsertSource(targetSourceList);

            // After BatchInsertSource each source has its own Id, so both the pattern id and the
            // source id can now be copied onto its destinations; doing this before the source
            // insert would copy ids that are not set yet.
            targetSourceList.ForEach(source =>
                                         {
                                             source.AllocationDestinationList.ForEach(destination =>
                                                                                          {
                                                                                              destination.AllocationPatternId = source.AllocationPatternId;
                                                                                              destination.AllocationSourceId = source.Id;
                                                                                          });

                                             targetDestinationList.AddRange(source.AllocationDestinationList);
                                         });

            // 配賦先情報を追加
            this.BatchInsertDestination(targetDestinationList);

            // The input list, with ids filled in at the pattern and source levels and keys stamped
            // on the destinations.
            return addList;
        }

        /// <summary>
        /// 一括登録するメソッド
        /// </summary>
        /// <param name="beInsertList">配賦パターンリスト</param>
        /// <returns>配賦パターンリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationPattern> BatchInsert(List<BEAllocationPattern> beInsertList)
        {
            // 該当データがなかったら処理終了
            if (beInsertList == null || beInsertList.Count == 0)
            {
                // A fresh empty list is returned for null or empty input, so callers never get
                // null back.
                return new List<BEAllocationPattern>();
            }

            // Column map for the batch insert: each entry names a column, its DbType, an optional
            // size and a delegate that reads the value. Strings are sized 4, 40 and 5; enums are
            // cast to short; UseAllocationBasisMode is written as 1 or 0, which CreateFromReader
            // turns back into a bool with != 0. Keep the BatchUpdatePattern map and
            // CreateFromReader in step with this one.
            List<BatchCommandData<BEAllocationPattern>> batchCommandDataList = new List<BatchCommandData<BEAllocationPattern>>
            {
                new BatchCommandData<BEAllocationPattern>("Id", DbType.Int32, null
                    , delegate(BEAllocationPattern beInsert) { return beInsert.Id; }),
                new BatchCommandData<BEAllocationPattern>("Code", DbType.StringFixedLength, 4
                    , delegate(BEAllocationPattern beInsert) { return beInsert.Code; }),
                new BatchCommandData<BEAllocationPattern>("Name", DbType.String, 40
                    , delegate(BEAllocationPattern beInsert) { return beInsert.Name; }),
                new BatchCommandData<BEAllocationPattern>("Kana", DbType.String, 5
                    , delegate(BEAllocationPattern beInsert) { return TableGateway.ToDBString(beInsert.Kana); }),
                new BatchCommandData<BEAllocationPattern>("AllocationMode", DbType.Int16, null
                    , delegate(BEAllocationPattern beInsert) { return (short)beInsert.AllocationMode; }),
                new BatchCommandData<BEAllocationPattern>("UseAllocationBasisMode", DbType.Int16, null
                    , delegate(BEAllocationPattern beInsert) { return beInsert.UseAllocationBasisMode ? (short)1 : (short)0; }),
                new BatchCommandData<BEAllocationPattern>("AllocationSplitMode", DbType.Int16, null
                    , delegate(BEAllocationPattern beInsert) { return (short)beInsert.AllocationSplitMode; }),
                new BatchCommandData<BEAllocationPattern>("AllocationTempKmkUseMode", DbType.Int16, null
                    , delegate(BEAllocationPattern beInsert) { return (short)beInsert.AllocationTempKmkUseMode; }),
                new BatchCommandData<BEAllocationPattern>("UpdateTime", DbType.DateTime, null
                    , delegate(BEAllocationPattern beInsert) { return TableGateway.ToDBDateTime(beInsert.UpdateTime); }),
                new BatchCommandData<BEAllocationPattern>("PriorKmk", DbType.Int16, null
                    , delegate(BEAllocationPattern beInsert) { return (short)beInsert.PriorKmk; })
            };

            // One id per entity is requested from DAIdGenerator in a single call for the pattern
            // table, and the returned int is handed to the command as its last argument.
            int idRecordCount = beInsertList.Count();
            int idTable = new DAIdGenerator().New(AllocationPatternGateway.TableName, idRecordCount);

            // SetAllNewId is set to true here and in BatchInsertSource, the two inserts that pass
            // a value from DAIdGenerator; BatchInsertDestination passes 0 and leaves it unset.
            // BatchInsertWrapper reads pattern.Id right after this call.
            BatchInsertCommand<BEAllocationPattern> insertCommand = new BatchInsertCommand<BEAllocationPattern>(AllocationPatternGateway.TableName,
                                                                                                                DAAllocationPattern.MaxCount,
                                                                                                                batchCommandDataList,
                                                                                                                null,
                                                                                                                idTable)
            {
                SetAllNewId = true
            };

            // Executes the batch insert over the entity list; the method then returns that same
            // list.
            insertCommand.Execute(beInsertList);

            return beInsertList;
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        /// <param name="beDelete">パターン情報</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete), TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteWrapper(BEAllocationPattern beDelete)
        {
            // AccLog.Lap is called before each step with the class and method names and a step
            // label. Children go first: destinations, then sources, then the pattern row itself.
            AccLog.Lap(nameof(DAAllocationPattern) + "." + nameof(DeleteWrapper) + "　配賦先情報を削除 開始");
            this.DeleteDestinationByPatternId(beDelete.Id);
            AccLog.Lap(nameof(DAAllocationPattern) + "." + nameof(DeleteWrapper) + "　配賦元情報を削除 開始");
            this.DeleteSourceByPatternId(beDelete.Id);
            AccLog.Lap(nameof(DAAllocationPattern) + "." + nameof(DeleteWrapper) + "　配賦パターンを削除 開始");
            // Only the pattern row count is returned; rows removed from the two child tables are
            // not counted.
            return this.Delete(beDelete);
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        /// <param name="id">パターンID</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete), TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteWrapper(int id)
        {
            // The same three steps in the same order as the entity overload, without the lap
            // logging.
            this.DeleteDestinationByPatternId(id);
            this.DeleteSourceByPatternId(id);
            return this.Delete(id);
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="beUpdate">配賦パターンエンティティ</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>配賦パターンエンティティ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update), TransactionSupport(TransactionMode.Required)]
        public virtual BEAllocationPattern UpdateWrapper(BEAllocationPattern beUpdate, out int updatedCount)
        {
            // Update sets UpdateTime to DateTime.Now and writes the pattern row; updatedCount
            // reports the gateway's row count. The child rows below are replaced whatever that
            // count is.
            BEAllocationPattern updated = this.Update(beUpdate, out updatedCount);

            // 配賦パターンに紐づいた配賦元情報の初期化
            this.DeleteDestinationByPatternId(updated.Id);
            // The pattern's existing children are removed, destinations before sources, and the
            // in-memory lists are then written back as new rows.
            this.DeleteSourceByPatternId(updated.Id);

            // 配賦元情報を追加
            updated.AllocationSourceList.ForEach(source =>
                                                     {
                                                         // Sources are inserted one at a time through
                                                         // InsertSource so each gets its generated Id before
                                                         // its destinations are stamped with it.
                                                         source.AllocationPatternId = updated.Id;

                                                         // 配賦元情報を追加
                                                         this.InsertSource(source);

                                                         // 配賦先情報を追加
                                                         source.AllocationDestinationList.ForEach(destination =>
                                                                                                  {
                                                                                                      destination.AllocationPatternId = updated.Id;
                                                                                                      destination.AllocationSourceId = source.Id;
                                                                                                  });
                                                         // One batch insert per source; a source with no
                                                         // destinations returns early inside
                                                         // BatchInsertDestination without sending a
                                                         // statement.
                                                         this.BatchInsertDestination(source.AllocationDestinationList);
                                                     });

            // The entity passed in, carrying the new source ids and the fresh UpdateTime set by
            // Update.
            return updated;
        }
        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="patterns">配賦パターンエンティティ</param>
        /// <returns>配賦パターンエンティティ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update), TransactionSupport(TransactionMode.Required)]
        public virtual IEnumerable<BEAllocationPattern> BatchUpdate(IEnumerable<BEAllocationPattern> patterns)
        {
            // Null or empty input is returned as it is, and no statement is sent.
            if (patterns == null || !patterns.Any())
            {
                return patterns;
            }

            // Unlike Update, this writes whatever UpdateTime is on each entity; it is not set to
            // the current time here.
            this.BatchUpdatePattern(patterns);

            // 配賦パターンに紐づいた配賦先情報とソース情報の初期化
            this.BatchDeleteDestinationByPatternId(patterns.Select(update => update.Id));
            // Children of all patterns are removed at once, destinations before sources, each with
            // a single DELETE over every pattern id.
            this.BatchDeleteSourceByPatternId(patterns.Select(update => update.Id));
            
            // 配賦元とソースを一括インサート
            foreach (var target in patterns)
            {
                // Pattern ids are stamped onto sources and destinations before the source insert;
                // the destinations' source ids must wait until the sources have their generated
                // ids.
                target.AllocationSourceList.ForEach(source =>
                {
                    source.AllocationPatternId = target.Id;
                    source.AllocationDestinationList.ForEach(destination => { destination.AllocationPatternId = target.Id; });
                });
            }
            // All sources of all patterns are inserted in one batch call, which gives them their
            // ids.
            this.BatchInsertSource(patterns.SelectMany(update => update.AllocationSourceList).ToList());
            // Now that every source has its Id, copy it onto that source's destinations.
            foreach (var add in patterns)
            {
                add.AllocationSourceList.ForEach(source =>
                {
                    source.AllocationDestinationList.ForEach(destination =>
                    {
                        destination.AllocationSourceId = source.Id;
                    });
                });
            }
            // 配賦先を一括インサート
            this.BatchInsertDestination(patterns.SelectMany(update => update.AllocationSourceList.SelectMany(source => source.AllocationDestinationList)).ToList());

            // Returns the sequence that was passed in.
            return patterns;
        }

        /// <summary>
        /// 一括更新処理
        /// </summary>
        /// <param name="patterns">配賦パターンエンティティ</param>
        /// <returns>配賦パターンエンティティ</returns>
        private IEnumerable<BEAllocationPattern> BatchUpdatePattern(IEnumerable<BEAllocationPattern> patterns)
        {
            // Same columns and converters as the BatchInsert map, without Id, which moves to the
            // WHERE list below; keep both maps in step.
            List<BatchCommandData<BEAllocationPattern>> batchCommandDataList = new List<BatchCommandData<BEAllocationPattern>>
            {
                new BatchCommandData<BEAllocationPattern>("Code", DbType.StringFixedLength, 4
                    , delegate(BEAllocationPattern beInsert) { return beInsert.Code; }),
                new BatchCommandData<BEAllocationPattern>("Name", DbType.String, 40
                    , delegate(BEAllocationPattern beInsert) { return beInsert.Name; }),
                new BatchCommandData<BEAllocationPattern>("Kana", DbType.String, 5
                    , delegate(BEAllocationPattern beInsert) { return TableGateway.ToDBString(beInsert.Kana); }),
                new BatchCommandData<BEAllocationPattern>("AllocationMode", DbType.Int16, null
                    , delegate(BEAllocationPattern beInsert) { return (short)beInsert.AllocationMode; }),
                new BatchCommandData<BEAllocationPattern>("UseAllocationBasisMode", DbType.Int16, null
                    , delegate(BEAllocationPattern beInsert) { return beInsert.UseAllocationBasisMode ? (short)1 : (short)0; }),
                new BatchCommandData<BEAllocationPattern>("AllocationSplitMode", DbType.Int16, null
                    , delegate(BEAllocationPattern beInsert) { return (short)beInsert.AllocationSplitMode; }),
                new BatchCommandData<BEAllocationPattern>("AllocationTempKmkUseMode", DbType.Int16, null
                    , delegate(BEAllocationPattern beInsert) { return (short)beInsert.AllocationTempKmkUseMode; }),
                new BatchCommandData<BEAllocationPattern>("UpdateTime", DbType.DateTime, null
                    , delegate(BEAllocationPattern beInsert) { return TableGateway.ToDBDateTime(beInsert.UpdateTime); }),
                new BatchCommandData<BEAllocationPattern>("PriorKmk", DbType.Int16, null
                    , delegate(BEAllocationPattern beInsert) { return (short)beInsert.PriorKmk; })
            };

            // The row to update is matched on Id alone.
            List<BatchCommandData<BEAllocationPattern>> whereClauseDataList = new List<BatchCommandData<BEAllocationPattern>>
            {
                new BatchCommandData<BEAllocationPattern>("Id", DbType.Int32, null
                    , delegate(BEAllocationPattern beInsert) { return beInsert.Id; })
            };

            // Built like the batch inserts: table name, MaxCount as the batch size argument, the
            // SET columns, null, and the WHERE columns.
            BatchUpdateCommand<BEAllocationPattern> updateCommand = new BatchUpdateCommand<BEAllocationPattern>(
                AllocationPatternGateway.TableName, 
                DAAllocationPattern.MaxCount, 
                batchCommandDataList, 
                null, 
                whereClauseDataList);

            // ToList materializes the sequence for the command; the original sequence is what the
            // method returns.
            updateCommand.Execute(patterns.ToList());
            return patterns;
        }
        #endregion

        /// <summary>
        /// 対象項目が配賦元、もしくは配賦先レコードで使用されているか
        /// </summary>
        /// <param name="entryItemType">対象項目</param>
        /// <param name="id">識別ID</param>
        /// <param name="isOnlySource">配賦元にのみ絞込かどうか</param>
        /// <returns>使用されているかどうか</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Required)]
        public virtual bool SelectContainsMaster(EntryItemType entryItemType, int id, bool isOnlySource)
        {
            // Returns true at the first COUNT(*) above zero; each case runs its queries in a fixed
            // order, destination table first unless isOnlySource is set. Example: Kmk, id 12,
            // isOnlySource false, id used only in CalcKmkId: destination KmkId gives 0, source
            // KmkId 0, BaseKmkId 0, then CalcKmkId 1, so four queries run and true comes back.
            bool isExists = false;
            
            // クエリ組み立て
            Database db = new Database();
            // The WhereQueryBuilder writes its WHERE clause into queryString and keeps the
            // parameters that go with the call.
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // クエリ発行
            switch (entryItemType)
            {
                // Mgr: destination MgrId first, then source MgrId.
                case EntryItemType.Mgr:
                    // isOnlySource skips the destination check, so only the source columns decide
                    // the result.
                    if (!isOnlySource)
                    {
                        queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationDestinationGateway.TableName);
                        WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "MgrId", id);
                        // ExecuteScalar returns the COUNT(*) value, cast to int and compared with
                        // zero.
                        isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                        if (isExists)
                        {
                            return isExists;
                        }
                    }

                    // A new builder pair is needed before each further query, because the previous
                    // text already holds a SELECT, a WHERE clause and its parameter.
                    queryString = new StringBuilder();
                    whereQuery = new WhereQueryBuilder(queryString);

                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationSourceGateway.TableName);
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "MgrId", id);
                    isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                    return isExists;

                // Bu: destination BuId first, then source BuId.
                case EntryItemType.Bu:
                    if (!isOnlySource)
                    {
                        queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationDestinationGateway.TableName);
                        WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "BuId", id);
                        isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                        if (isExists)
                        {
                            return isExists;
                        }
                    }

                    queryString = new StringBuilder();
                    whereQuery = new WhereQueryBuilder(queryString);

                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationSourceGateway.TableName);
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "BuId", id);
                    isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                    return isExists;

                // Kmk: destination KmkId first, then source KmkId, BaseKmkId and CalcKmkId,
                // stopping at the first match.
                case EntryItemType.Kmk:
                    if (!isOnlySource)
                    {
                        queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationDestinationGateway.TableName);
                        WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "KmkId", id);
                        isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                        if (isExists)
                        {
                            return isExists;
                        }
                    }

                    queryString = new StringBuilder();
                    whereQuery = new WhereQueryBuilder(queryString);

                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationSourceGateway.TableName);
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "KmkId", id);
                    isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                    if (isExists)
                    {
                        return isExists;
                    }

                    queryString = new StringBuilder();
                    whereQuery = new WhereQueryBuilder(queryString);

                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationSourceGateway.TableName);
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "BaseKmkId", id);
                    isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                    if (isExists)
                    {
                        return isExists;
                    }

                    queryString = new StringBuilder();
                    whereQuery = new WhereQueryBuilder(queryString);

                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationSourceGateway.TableName);
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "CalcKmkId", id);
                    isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                    return isExists;

                // Hojo and Cyu share one branch and the same columns: destination HojoId, then
                // source HojoId, BaseHojoId and CalcHojoId.
                case EntryItemType.Hojo:
                case EntryItemType.Cyu:
                    if (!isOnlySource)
                    {
                        queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationDestinationGateway.TableName);
                        WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "HojoId", id);
                        isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                        if (isExists)
                        {
                            return isExists;
                        }
                    }

                    queryString = new StringBuilder();
                    whereQuery = new WhereQueryBuilder(queryString);

                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationSourceGateway.TableName);
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "HojoId", id);
                    isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                    if (isExists)
                    {
                        return isExists;
                    }

                    queryString = new StringBuilder();
                    whereQuery = new WhereQueryBuilder(queryString);

                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationSourceGateway.TableName);
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "BaseHojoId", id);
                    isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                    if (isExists)
                    {
                        return isExists;
                    }

                    queryString = new StringBuilder();
                    whereQuery = new WhereQueryBuilder(queryString);

                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationSourceGateway.TableName);
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "CalcHojoId", id);
                    isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                    return isExists;

                // Sho: destination ShoId first, then source ShoId, BaseShoId and CalcShoId.
                case EntryItemType.Sho:
                    if (!isOnlySource)
                    {
                        queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationDestinationGateway.TableName);
                        WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "ShoId", id);
                        isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                        if (isExists)
                        {
                            return isExists;
                        }
                    }

                    queryString = new StringBuilder();
                    whereQuery = new WhereQueryBuilder(queryString);

                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationSourceGateway.TableName);
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "ShoId", id);
                    isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                    if (isExists)
                    {
                        return isExists;
                    }

                    queryString = new StringBuilder();
                    whereQuery = new WhereQueryBuilder(queryString);

                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationSourceGateway.TableName);
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "BaseShoId", id);
                    isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                    if (isExists)
                    {
                        return isExists;
                    }

                    queryString = new StringBuilder();
                    whereQuery = new WhereQueryBuilder(queryString);

                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", AllocationSourceGateway.TableName);
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "CalcShoId", id);
                    isExists = (int)db.ExecuteScalar(queryString.ToString(), whereQuery.Parameters.ToArray()) > 0;

                    return isExists;

                default:
                    // Any other EntryItemType throws TormetoException before a query is sent.
                    throw new TormetoException();
            }
        }

        #region 参照系

        #region データアクセスレイヤ標準

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public DAAllocationPattern()
        {
        }

        #endregion

        /// <summary>
        /// フィールド（コレクションの要素）からエンティティを生成
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>配賦パターンエンティティ</returns>
        protected static BEAllocationPattern CreateFromReader(IDataReader reader)
        {
            // Columns are read by position; the order must match the gateway SelectPhrase: Id,
            // Code, Name, Kana, AllocationMode, UseAllocationBasisMode, AllocationSplitMode,
            // AllocationTempKmkUseMode, UpdateTime, PriorKmk, the same order as the BatchInsert
            // column map.
            BEAllocationPattern beAllocationPattern = new BEAllocationPattern();
            // c advances once per read, so inserting or moving a field here shifts every later
            // read.
            int c = 0;
            beAllocationPattern.Id = reader.GetInt32(c++);
            beAllocationPattern.Code = TableGateway.FromDBString(reader, c++);
            beAllocationPattern.Name = TableGateway.FromDBString(reader, c++);
            beAllocationPattern.Kana = TableGateway.FromDBString(reader, c++);
            // The Int16 columns are cast straight to their enums without a range check, mirroring
            // the (short) casts used on write.
            beAllocationPattern.AllocationMode = (AllocationMode)reader.GetInt16(c++);
            // Any nonzero value reads as true, matching the 1 or 0 written on insert and update.
            beAllocationPattern.UseAllocationBasisMode = reader.GetInt16(c++) != 0;
            beAllocationPattern.AllocationSplitMode = (AllocationSplitMode)reader.GetInt16(c++);
            beAllocationPattern.AllocationTempKmkUseMode = (AllocationTempKmkUseMode)reader.GetInt16(c++);
            beAllocationPattern.UpdateTime = TableGateway.FromDBDateTime(reader, c++);
            beAllocationPattern.PriorKmk = (PriorKmk)reader.GetInt16(c++);
            return beAllocationPattern;
        }

        /// <summary>
        /// 検索条件を組み立て
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilder</param>
        /// <param name="beCondition">BEAllocationPatternCondition</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEAllocationPatternCondition beCondition)
        {
            // A null condition adds no WHERE clause, so every row matches.
            if (beCondition == null)
            {
                return;    // NOP
            }

            // Id filter on the pattern table, driven by IdOperator, with both the single Id and
            // IdCollection handed to the helper; SelectWrapper's child condition uses In with a
            // filled IdCollection.
            WhereQueryBuilderHelper.Append(
                whereQuery
                , beCondition.IdOperator
                , AllocationPatternGateway.Columns.Id
                , beCondition.Id
                , beCondition.IdCollection
                );

            // Code filter with size 4, the same size as the Code column in the batch maps.
            WhereQueryBuilderHelper.AppendString(
                whereQuery
                , beCondition.CodeOperator
                , AllocationPatternGateway.Columns.Code
                , beCondition.Code
                , beCondition.CodeCollection
                , 4
                );

            // Name filter with size 40, matching the Name column size in the batch maps.
            WhereQueryBuilderHelper.AppendString(
                whereQuery
                , beCondition.NameOperator
                , AllocationPatternGateway.Columns.Name
                , beCondition.Name
                , beCondition.NameCollection
                , 40);

            // Kana filter with size 5 and an extra true argument that the Code and Name filters do
            // not pass.
            WhereQueryBuilderHelper.AppendString(
                whereQuery
                , beCondition.KanaOperator
                , AllocationPatternGateway.Columns.Kana
                , beCondition.Kana
                , beCondition.KanaCollection
                , true
                , 5);
        }

        /// <summary>
        /// 配賦パターン情報を取得
        /// </summary>
        /// <param name="beCondition">条件エンティティ</param>
        /// <param name="withUpdlock">更新可能ロックをかけるかどうか</param>
        /// <returns>配賦パターンリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationPattern> Select(BEAllocationPatternCondition beCondition, bool withUpdlock)
        {
            List<BEAllocationPattern> beAllocationPatternList = new List<BEAllocationPattern>();
            AllocationPatternGateway gateWay = new AllocationPatternGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            // The gateway SelectPhrase starts the query; its column order is what CreateFromReader
            // reads.
            queryString.Append(gateWay.SelectPhrase);
            // The SQL Server lock hint goes straight after the select phrase, ahead of WHERE; the
            // PostgreSQL hint is appended at the very end, after ORDER BY. Both are requested only
            // when withUpdlock is true.
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                // whereQuery writes the WHERE clause into queryString and collects the parameters
                // passed to ExecuteReader.
                AppendWherePhrase(whereQuery, beCondition);
            }

            List<string> orderbyClauseList = new List<string>();

            // A null condition or a null OrderBy counts as 1, and only 1 orders by Code; any other
            // value leaves the query without ORDER BY. Example: Select(null) gets ORDER BY on Code
            // with asc = true.
            if (((int?)beCondition?.OrderBy ?? 1) == 1)
            {
                orderbyClauseList.AddRange(new string[] { AllocationPatternGateway.Columns.Code });
            }

            if (orderbyClauseList.Count > 0)
            {
                // A null condition or a null OrderByDirection gives true for asc.
                bool asc = beCondition?.OrderByDirection ?? true;

                StringBuilder queryStringOrderby = new StringBuilder();
                queryStringOrderby.Append(" ORDER BY ");
                // Each column is passed through GetOrderbyColumn with the direction, and the
                // pieces are joined with ", ".
                queryStringOrderby.Append(string.Join(", ", orderbyClauseList.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));

                queryString.Append(queryStringOrderby.ToString());
            }

            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // The reader is disposed when the loop ends, including when an exception escapes it.
            using (IDataReader reader = gateWay.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // One entity per row, kept in query order.
                    beAllocationPatternList.Add(CreateFromReader(reader));
                }
            }
            return beAllocationPatternList;
        }

        /// <summary>
        /// 配賦パターン情報を取得
        /// </summary>
        /// <param name="beCondition">条件エンティティ</param>
        /// <returns>配賦パターンリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationPattern> Select(BEAllocationPatternCondition beCondition)
        {
            return this.Select(beCondition, false);
        }

        /// <summary>
        /// 配賦パターン情報を取得
        /// </summary>
        /// <param name="beCondition">条件エンティティ</param>
        /// <returns>件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEAllocationPatternCondition beCondition)
        {
            AllocationPatternGateway gateWay = new AllocationPatternGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            // SelectCountPhrase plus the same WHERE clause as Select; no ordering or lock hints
            // are added.
            queryString.Append(gateWay.SelectCountPhrase);
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // The scalar result is cast to int.
            return (int)gateWay.ExecuteScalar(queryString, whereQuery.Parameters);
        }

        /// <summary>
        /// 新規登録を行う
        /// </summary>
        /// <param name="beInsert">対象エンティティ</param>
        /// <returns>登録したエンティティ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEAllocationPattern Insert(BEAllocationPattern beInsert)
        {
            AllocationPatternGateway gateWay = new AllocationPatternGateway();

            // One id is taken from DAIdGenerator for the pattern table; the entity's Id and
            // UpdateTime are overwritten before the insert, so the caller sees the stored values
            // on the returned object.
            DAIdGenerator idGenerator = new DAIdGenerator();
            beInsert.Id = (int)idGenerator.New(AllocationPatternGateway.TableName);
            beInsert.UpdateTime = DateTime.Now;

            // Arguments go by position and must follow the gateway Insert parameter order, which
            // mirrors the column map in BatchInsert.
            gateWay.Insert(
                beInsert.Id
                , beInsert.Code
                , beInsert.Name
                , TableGateway.ToDBString(beInsert.Kana)
                , (short)beInsert.AllocationMode
                , beInsert.UseAllocationBasisMode ? (short)1 : (short)0
                , (short)beInsert.AllocationSplitMode
                , (short)beInsert.AllocationTempKmkUseMode
                , TableGateway.ToDBDateTime(beInsert.UpdateTime)
                , (short)beInsert.PriorKmk
                );

            // The same entity, now holding its new Id and UpdateTime.
            return beInsert;
        }

        /// <summary>
        /// 削除を行う
        /// </summary>
        /// <param name="beDelete">対象エンティティ</param>
        /// <returns>件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEAllocationPattern beDelete)
        {
            AllocationPatternGateway gateWay = new AllocationPatternGateway();
            // Deletes by the entity's Id only; its other fields and its child lists are not used.
            return gateWay.Delete(beDelete.Id);
        }

        /// <summary>
        /// 削除を行う
        /// </summary>
        /// <param name="id">対象ID</param>
        /// <returns>件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            AllocationPatternGateway gateWay = new AllocationPatternGateway();
            // Returns the row count reported by the gateway.
            return gateWay.Delete(id);
        }

        /// <summary>
        /// 配賦パターン情報を更新
        /// </summary>
        /// <param name="beUpdate">配賦パターンエンティティ</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>配賦パターンエンティティ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEAllocationPattern Update(BEAllocationPattern beUpdate, out int updatedCount)
        {
            AllocationPatternGateway gateWay = new AllocationPatternGateway();
            // UpdateTime is set to now before writing, so the returned entity carries the value
            // that was stored.
            beUpdate.UpdateTime = DateTime.Now;
            // Argument order mirrors Insert; updatedCount receives the gateway's row count.
            updatedCount = gateWay.Update(
                beUpdate.Id
                , beUpdate.Code
                , beUpdate.Name
                , TableGateway.ToDBString(beUpdate.Kana)
                , (short)beUpdate.AllocationMode
                , beUpdate.UseAllocationBasisMode ? (short)1 : (short)0
                , (short)beUpdate.AllocationSplitMode
                , (short)beUpdate.AllocationTempKmkUseMode
                , TableGateway.ToDBDateTime(beUpdate.UpdateTime)
                , (short)beUpdate.PriorKmk
                );
            return beUpdate;
        }

        /// <summary>
        /// コード変更を行う
        /// UpdateTimeを更新すると楽観的排他でエラーとなるため、チェックを行わないUPDATE文を使用している。
        /// </summary>
        /// <param name="beChangeCode">対象配賦パターンエンティティ</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新した配賦パターン</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEAllocationPattern ChangeCode(BEAllocationPattern beChangeCode, out int updatedCount)
        {
            // The UPDATE is built by hand instead of through the gateway Update, and sets only
            // Code and UpdateTime.
            StringBuilder queryString = new StringBuilder();
            beChangeCode.UpdateTime = DateTime.Now;
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // The SET part uses parameter names made from "@" plus the column names; they must
            // match the names of the two parameters added below.
            queryString.AppendFormat(
                "UPDATE {0} SET {1} = {2}, {3} = {4}",
                AllocationPatternGateway.TableName,
                AllocationPatternGateway.Columns.Code,
                "@" + AllocationPatternGateway.Columns.Code,
                AllocationPatternGateway.Columns.UpdateTime,
                "@" + AllocationPatternGateway.Columns.UpdateTime
            );

            // Both SET parameters go straight into whereQuery.Parameters so one parameter list
            // carries them together with the Id parameter added next.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.Code, DbType.StringFixedLength, 4, beChangeCode.Code));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, beChangeCode.UpdateTime));
            // Adds the WHERE clause on Id; no UpdateTime comparison is part of the statement.
            whereQuery.Append(AllocationPatternGateway.Columns.Id, beChangeCode.Id);

            AllocationPatternGateway gateway = new AllocationPatternGateway();

            // updatedCount receives the result of ExecuteCommand for the UPDATE.
            updatedCount = gateway.ExecuteCommand(queryString, new List<IDbDataParameter>(whereQuery.GetParameterArray()));

            return beChangeCode;
        }

        #endregion

        #endregion

        #region 配賦元レコード

        /// <summary>
        /// フィールド（コレクションの要素）から配賦元エンティティを生成
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>配賦元エンティティ</returns>
        protected static BEAllocationSource CreateSourceFromReader(IDataReader reader)
        {
            // Source columns are read by position in the order of the gateway SelectPhrase; MgrId
            // and BuId are read as plain ints, every other id through FromDBInt. The order matches
            // the BatchInsertSource column map.
            BEAllocationSource source = new BEAllocationSource();
            int c = 0;
            source.Id = reader.GetInt32(c++);
            source.AllocationPatternId = reader.GetInt32(c++);
            source.MgrId = reader.GetInt32(c++);
            source.BuId = reader.GetInt32(c++);
            source.KmkId = TableGateway.FromDBInt(reader, c++);
            source.HojoId = TableGateway.FromDBInt(reader, c++);
            source.ShoId = TableGateway.FromDBInt(reader, c++);
            source.TaxClassId = TableGateway.FromDBInt(reader, c++);
            source.BaseKmkId = TableGateway.FromDBInt(reader, c++);
            source.BaseHojoId = TableGateway.FromDBInt(reader, c++);
            source.BaseShoId = TableGateway.FromDBInt(reader, c++);
            source.AllocationBasisId = TableGateway.FromDBInt(reader, c++);
            // AllocationBasis and CalcPaperType are stored as Int16 and cast to their enums
            // without a range check.
            source.AllocationBasis = (AllocationBasis)reader.GetInt16(c++);
            source.CalcPaperType = (NpcPaperType)reader.GetInt16(c++);
            source.CalcKmkId = TableGateway.FromDBInt(reader, c++);
            source.CalcHojoId = TableGateway.FromDBInt(reader, c++);
            source.CalcShoId = TableGateway.FromDBInt(reader, c++);
            source.CalculationCode = TableGateway.FromDBString(reader, c++);
            source.Summary = TableGateway.FromDBString(reader, c++);
            return source;
        }

        /// <summary>
        /// 配賦先金額一括配賦用 Readerから生成
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>配賦元エンティティ</returns>
        protected static BEAllocationSource CreateSourceSimpleFromReader(IDataReader reader)
        {
            // Reads only the six columns selected by SelectSourceSimple, in that order; every
            // other property keeps its default value.
            BEAllocationSource source = new BEAllocationSource();
            int c = 0;
            source.Id = reader.GetInt32(c++);
            source.AllocationPatternId = reader.GetInt32(c++);
            source.MgrId = reader.GetInt32(c++);
            source.BuId = reader.GetInt32(c++);
            source.KmkId = TableGateway.FromDBInt(reader, c++);
            source.AllocationBasisId = TableGateway.FromDBInt(reader, c++);
            return source;
        }

        /// <summary>
        /// 検索条件を組み立て
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilder</param>
        /// <param name="beCondition">BEAllocationPatternCondition</param>
        protected static void AppendWherePhraseForSource(WhereQueryBuilder whereQuery, BEAllocationPatternCondition beCondition)
        {
            // A null condition adds no WHERE clause, so every source row matches.
            if (beCondition == null)
            {
                return;    // NOP
            }

            // The condition's Id and IdCollection are taken as pattern ids here and compared with
            // AllocationPatternId, so one condition selects the children of the same patterns in
            // both child tables.
            WhereQueryBuilderHelper.Append(
                whereQuery
                , beCondition.IdOperator
                , AllocationSourceGateway.Columns.AllocationPatternId
                , beCondition.Id
                , beCondition.IdCollection
                );
        }

        /// <summary>
        /// 配賦元情報を取得
        /// </summary>
        /// <param name="beCondition">条件エンティティ</param>
        /// <param name="withUpdlock">更新可能ロックをかけるかどうか</param>
        /// <returns>配賦元リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationSource> SelectSource(BEAllocationPatternCondition beCondition, bool withUpdlock)
        {
            List<BEAllocationSource> sourceList = new List<BEAllocationSource>();
            AllocationSourceGateway gateWay = new AllocationSourceGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            // Same layout as Select without ordering: select phrase, SQL Server hint, WHERE, then
            // PostgreSQL hint. Rows come back in the database's order, and MargeEntry keeps that
            // order within each pattern.
            queryString.Append(gateWay.SelectPhrase);
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhraseForSource(whereQuery, beCondition);
            }

            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            using (IDataReader reader = gateWay.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // One full source entity per row.
                    sourceList.Add(CreateSourceFromReader(reader));
                }
            }
            return sourceList;
        }
        /// <summary>
        /// 配賦元情報を取得
        /// 配賦先金額一括配賦用
        /// </summary>
        /// <param name="condition">条件エンティティ</param>
        /// <param name="withUpdlock">更新可能ロックをかけるかどうか</param>
        /// <returns>配賦元リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationSource> SelectSourceSimple(BEAllocationPatternCondition condition, bool withUpdlock)
        {
            List<BEAllocationSource> sourceList = new List<BEAllocationSource>();
            AllocationSourceGateway gateway = new AllocationSourceGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // Explicit column list; its order must stay in step with CreateSourceSimpleFromReader.
            queryString.AppendFormat(
                "SELECT {0}, {1}, {2}, {3}, {4}, {5} FROM {6}",
                AllocationSourceGateway.Columns.Id,
                AllocationSourceGateway.Columns.AllocationPatternId,
                AllocationSourceGateway.Columns.MgrId,
                AllocationSourceGateway.Columns.BuId,
                AllocationSourceGateway.Columns.KmkId,
                AllocationSourceGateway.Columns.AllocationBasisId,
                AllocationSourceGateway.TableName);

            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // Called without a null check; AppendWherePhraseForSource returns without adding a
            // WHERE clause for a null condition, so all source rows are read.
            AppendWherePhraseForSource(whereQuery, condition);

            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // クエリ発行
            using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    sourceList.Add(CreateSourceSimpleFromReader(reader));
                }
            }

            return sourceList;
        }

        /// <summary>
        /// 配賦先情報を取得
        /// 配賦先金額一括配賦用
        /// </summary>
        /// <param name="condition">条件エンティティ</param>
        /// <param name="withUpdlock">更新可能ロックをかけるかどうか</param>
        /// <returns>配賦先リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationDestination> SelectDestinationSimple(BEAllocationPatternCondition condition, bool withUpdlock)
        {
            List<BEAllocationDestination> destinationList = new List<BEAllocationDestination>();
            AllocationDestinationGateway gateway = new AllocationDestinationGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // Only pattern id, MgrId, BuId and KmkId are selected, in the order
            // CreateDestinationSimpleFromReader reads them; AllocationSourceId and Ratio are not
            // returned.
            queryString.AppendFormat(
                "SELECT {0}, {1}, {2}, {3} FROM {4}",
                AllocationDestinationGateway.Columns.AllocationPatternId,
                AllocationDestinationGateway.Columns.MgrId,
                AllocationDestinationGateway.Columns.BuId,
                AllocationDestinationGateway.Columns.KmkId,
                AllocationDestinationGateway.TableName);

            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // Same pattern-id filter as the full destination query; a null condition reads every
            // row.
            AppendWherePhraseForDestination(whereQuery, condition);

            // GROUP BY collapses repeats across the sources of one pattern. Example: pattern 7 has
            // two sources, each with a destination for Mgr 1, Bu 2, Kmk 3; the query returns a
            // single row (7, 1, 2, 3). The clause comes after WHERE and before the PostgreSQL
            // hint.
            queryString.Append(
                " group by " +
                AllocationDestinationGateway.Columns.AllocationPatternId + ", " +
                AllocationDestinationGateway.Columns.MgrId + ", " +
                AllocationDestinationGateway.Columns.KmkId + ", " +
                AllocationDestinationGateway.Columns.BuId);

            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // クエリ発行
            using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // One reduced destination per group.
                    destinationList.Add(CreateDestinationSimpleFromReader(reader));
                }
            }

            return destinationList;
        }

        /// <summary>
        /// 配賦元情報を取得
        /// </summary>
        /// <param name="beCondition">条件エンティティ</param>
        /// <returns>配賦元リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationSource> SelectSource(BEAllocationPatternCondition beCondition)
        {
            // Same as the two-argument overload, reading without update locks.
            return this.SelectSource(beCondition, false);
        }

        /// <summary>
        /// 新規登録を行う
        /// </summary>
        /// <param name="beInsert">対象エンティティ</param>
        /// <returns>登録したエンティティ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEAllocationSource InsertSource(BEAllocationSource beInsert)
        {
            AllocationSourceGateway gateWay = new AllocationSourceGateway();

            DAIdGenerator idGenerator = new DAIdGenerator();
            // One id per call from DAIdGenerator for the source table, written onto the entity
            // before the insert.
            beInsert.Id = (int)idGenerator.New(AllocationSourceGateway.TableName);
            // Arguments go by position and follow the gateway Insert parameters, in the same order
            // as the BatchInsertSource column map.
            gateWay.Insert(
                beInsert.Id
                , beInsert.AllocationPatternId
                , beInsert.MgrId
                , beInsert.BuId
                , beInsert.KmkId
                , TableGateway.ToDBInt(beInsert.HojoId)
                , TableGateway.ToDBInt(beInsert.ShoId)
                , TableGateway.ToDBInt(beInsert.TaxClassId)
                , TableGateway.ToDBInt(beInsert.BaseKmkId)
                , TableGateway.ToDBInt(beInsert.BaseHojoId)
                , TableGateway.ToDBInt(beInsert.BaseShoId)
                , TableGateway.ToDBInt(beInsert.AllocationBasisId)
                , (short)beInsert.AllocationBasis
                , (short)beInsert.CalcPaperType
                , TableGateway.ToDBInt(beInsert.CalcKmkId)
                , TableGateway.ToDBInt(beInsert.CalcHojoId)
                , TableGateway.ToDBInt(beInsert.CalcShoId)
                , TableGateway.ToDBString(beInsert.CalculationCode)
                , TableGateway.ToDBString(beInsert.Summary)
                );

            // The same entity with its new Id; UpdateWrapper reads that Id to stamp the source's
            // destinations.
            return beInsert;
        }

        /// <summary>
        /// 一括登録するメソッド
        /// </summary>
        /// <param name="beInsertList">配賦元リスト</param>
        /// <returns>配賦元リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationSource> BatchInsertSource(List<BEAllocationSource> beInsertList)
        {
            // 該当データがなかったら処理終了
            if (beInsertList == null || beInsertList.Count == 0)
            {
                // A fresh empty list is returned for null or empty input.
                return new List<BEAllocationSource>();
            }

            // Column map for sources: nullable ids go through ToDBInt, AllocationBasis and
            // CalcPaperType are cast to short, CalculationCode is sized 4 and Summary 256. The
            // order follows CreateSourceFromReader.
            List<BatchCommandData<BEAllocationSource>> batchCommandDataList = new List<BatchCommandData<BEAllocationSource>>
            {
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.Id, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return beInsert.Id; }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.AllocationPatternId, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return beInsert.AllocationPatternId; }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.MgrId, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return beInsert.MgrId; }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.BuId, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return beInsert.BuId; }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.KmkId, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return TableGateway.ToDBInt(beInsert.KmkId); }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.HojoId, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return TableGateway.ToDBInt(beInsert.HojoId); }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.ShoId, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return TableGateway.ToDBInt(beInsert.ShoId); }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.TaxClassId, DbType.Int32, null
                    , delegate(BEAllocationSource beinsert) { return TableGateway.ToDBInt(beinsert.TaxClassId); }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.BaseKmkId, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return TableGateway.ToDBInt(beInsert.BaseKmkId); }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.BaseHojoId, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return TableGateway.ToDBInt(beInsert.BaseHojoId); }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.BaseShoId, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return TableGateway.ToDBInt(beInsert.BaseShoId); }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.AllocationBasisId, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return TableGateway.ToDBInt(beInsert.AllocationBasisId); }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.AllocationBasis, DbType.Int16, null
                    , delegate(BEAllocationSource beInsert) { return (short)beInsert.AllocationBasis; }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.CalcPaperType, DbType.Int16, null
                    , delegate(BEAllocationSource beInsert) { return (short)beInsert.CalcPaperType; }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.CalcKmkId, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return TableGateway.ToDBInt(beInsert.CalcKmkId); }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.CalcHojoId, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return TableGateway.ToDBInt(beInsert.CalcHojoId); }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.CalcShoId, DbType.Int32, null
                    , delegate(BEAllocationSource beInsert) { return TableGateway.ToDBInt(beInsert.CalcShoId); }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.CalculationCode, DbType.String, 4
                    , delegate(BEAllocationSource beInsert) { return TableGateway.ToDBString(beInsert.CalculationCode); }),
                new BatchCommandData<BEAllocationSource>(AllocationSourceGateway.Columns.Summary, DbType.String, 256
                    , delegate(BEAllocationSource beInsert) { return TableGateway.ToDBString(beInsert.Summary); }),
            };

            int idRecordCount = beInsertList.Count();
            // One id per source is requested in a single DAIdGenerator call for the source table.
            int idTable = new DAIdGenerator().New(AllocationSourceGateway.TableName, idRecordCount);

            // SetAllNewId as in BatchInsert; BatchInsertWrapper and BatchUpdate read source.Id
            // right after this call to stamp destinations.
            BatchInsertCommand<BEAllocationSource> insertCommand = new BatchInsertCommand<BEAllocationSource>(AllocationSourceGateway.TableName,
                                                                                                                DAAllocationPattern.MaxCount,
                                                                                                                batchCommandDataList,
                                                                                                                null,
                                                                                                                idTable)
            {
                SetAllNewId = true
            };

            // Executes the batch insert over the source list, which is then returned.
            insertCommand.Execute(beInsertList);

            return beInsertList;
        }

        /// <summary>
        /// 削除を行う
        /// </summary>
        /// <param name="beDelete">対象エンティティ</param>
        /// <returns>件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteSource(BEAllocationSource beDelete)
        {
            AllocationSourceGateway gateWay = new AllocationSourceGateway();
            // Deletes one source row by its Id; destination rows of that source are not touched
            // here.
            return gateWay.Delete(beDelete.Id);
        }

        /// <summary>
        /// 削除を行う
        /// </summary>
        /// <param name="id">対象ID</param>
        /// <returns>件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteSource(int id)
        {
            AllocationSourceGateway gateWay = new AllocationSourceGateway();
            // Deletes one source row by the given id; its destinations are not touched here.
            return gateWay.Delete(id);
        }

        /// <summary>
        /// 削除を行う
        /// </summary>
        /// <param name="beDelete">対象エンティティ</param>
        /// <returns>件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteSourceByPatternId(BEAllocationSource beDelete)
        {
            AllocationSourceGateway gateWay = new AllocationSourceGateway();
            // Uses the entity's AllocationPatternId, not its Id, so every source of that pattern
            // is removed.
            return gateWay.DeleteByPatternId(beDelete.AllocationPatternId);
        }

        /// <summary>
        /// 削除を行う
        /// </summary>
        /// <param name="id">対象ID</param>
        /// <returns>件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteSourceByPatternId(int id)
        {
            AllocationSourceGateway gateWay = new AllocationSourceGateway();
            // Removes every source row of the given pattern id.
            return gateWay.DeleteByPatternId(id);
        }

        /// <summary>
        /// 削除を行う
        /// </summary>
        /// <param name="patternIds">対象IDリスト</param>
        /// <returns>件数</returns>
        private int BatchDeleteSourceByPatternId(IEnumerable<int> patternIds)
        {
            // A single DELETE whose WHERE comes from AppendCollection on AllocationPatternId with
            // all given ids; the ids are not split into chunks here.
            AllocationSourceGateway gateWay = new AllocationSourceGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            queryString.Append("DELETE FROM ").Append(AllocationSourceGateway.TableName);
            whereQuery.AppendCollection(AllocationSourceGateway.Columns.AllocationPatternId, patternIds);

            // Returns the row count of the DELETE.
            return gateWay.ExecuteCommand(queryString, whereQuery.Parameters);
        }

        #endregion

        #region 配賦先レコード

        /// <summary>
        /// フィールド（コレクションの要素）から配賦先エンティティを生成
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>配賦先エンティティ</returns>
        protected static BEAllocationDestination CreateDestinationFromReader(IDataReader reader)
        {
            // Destination columns are read by position; there is no Id column, a destination is
            // identified by its pattern and source ids. The order matches the
            // BatchInsertDestination column map.
            BEAllocationDestination beAllocationDestination = new BEAllocationDestination();
            int c = 0;
            beAllocationDestination.AllocationPatternId = reader.GetInt32(c++);
            beAllocationDestination.AllocationSourceId = reader.GetInt32(c++);
            beAllocationDestination.MgrId = reader.GetInt32(c++);
            beAllocationDestination.BuId = reader.GetInt32(c++);
            beAllocationDestination.KmkId = TableGateway.FromDBInt(reader, c++);
            beAllocationDestination.HojoId = TableGateway.FromDBInt(reader, c++);
            beAllocationDestination.ShoId = TableGateway.FromDBInt(reader, c++);
            // Ratio is read as decimal; it is written back with DbType.Currency.
            beAllocationDestination.Ratio = reader.GetDecimal(c++);
            return beAllocationDestination;
        }

        /// <summary>
        /// フィールド（コレクションの要素）から配賦金額一律配賦用エンティティを生成
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>配賦先エンティティ</returns>
        protected static BEAllocationDestination CreateDestinationSimpleFromReader(IDataReader reader)
        {
            // Four columns, in the order SelectDestinationSimple selects them; AllocationSourceId
            // and Ratio stay at their defaults, which is why MargeEntrySimple groups these rows by
            // pattern id.
            BEAllocationDestination beAllocationDestination = new BEAllocationDestination();
            int c = 0;
            beAllocationDestination.AllocationPatternId = reader.GetInt32(c++);
            beAllocationDestination.MgrId = reader.GetInt32(c++);
            beAllocationDestination.BuId = reader.GetInt32(c++);
            beAllocationDestination.KmkId = TableGateway.FromDBInt(reader, c++);
            return beAllocationDestination;
        }

        /// <summary>
        /// 検索条件を組み立て
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilder</param>
        /// <param name="beCondition">BEAllocationPatternCondition</param>
        protected static void AppendWherePhraseForDestination(WhereQueryBuilder whereQuery, BEAllocationPatternCondition beCondition)
        {
            // A null condition adds no WHERE clause, so every destination row matches.
            if (beCondition == null)
            {
                return;    // NOP
            }

            // Pattern-id filter on the destination table, the counterpart of
            // AppendWherePhraseForSource.
            WhereQueryBuilderHelper.Append(
                whereQuery
                , beCondition.IdOperator
                , AllocationDestinationGateway.Columns.AllocationPatternId
                , beCondition.Id
                , beCondition.IdCollection
                );
        }

        /// <summary>
        /// 配賦先情報を取得
        /// </summary>
        /// <param name="beCondition">条件エンティティ</param>
        /// <param name="withUpdlock">更新可能ロックをかけるかどうか</param>
        /// <returns>配賦先リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationDestination> SelectDestination(BEAllocationPatternCondition beCondition, bool withUpdlock)
        {
            List<BEAllocationDestination> destinationList = new List<BEAllocationDestination>();
            AllocationDestinationGateway gateWay = new AllocationDestinationGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            // Same layout as SelectSource: select phrase, SQL Server hint, WHERE, then PostgreSQL
            // hint, with no ordering.
            queryString.Append(gateWay.SelectPhrase);
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhraseForDestination(whereQuery, beCondition);
            }

            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            using (IDataReader reader = gateWay.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // One full destination entity per row.
                    destinationList.Add(CreateDestinationFromReader(reader));
                }
            }
            return destinationList;
        }

        /// <summary>
        /// 配賦先情報を取得
        /// </summary>
        /// <param name="beCondition">条件エンティティ</param>
        /// <returns>配賦先リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationDestination> SelectDestination(BEAllocationPatternCondition beCondition)
        {
            // Same as the two-argument overload, reading without update locks.
            return this.SelectDestination(beCondition, false);
        }

        /// <summary>
        /// 新規登録を行う
        /// </summary>
        /// <param name="beInsert">対象エンティティ</param>
        /// <returns>登録したエンティティ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEAllocationDestination InsertDestination(BEAllocationDestination beInsert)
        {
            AllocationDestinationGateway gateWay = new AllocationDestinationGateway();
            // No id is generated; the caller must already have set AllocationPatternId and
            // AllocationSourceId on the entity.
            gateWay.Insert(
                beInsert.AllocationPatternId
                , beInsert.AllocationSourceId
                , beInsert.MgrId
                , beInsert.BuId
                , TableGateway.ToDBInt(beInsert.KmkId)
                , TableGateway.ToDBInt(beInsert.HojoId)
                , TableGateway.ToDBInt(beInsert.ShoId)
                , beInsert.Ratio
                );

            return beInsert;
        }

        /// <summary>
        /// 一括登録するメソッド
        /// </summary>
        /// <param name="beInsertList">配賦先リスト</param>
        /// <returns>配賦先リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationDestination> BatchInsertDestination(List<BEAllocationDestination> beInsertList)
        {
            // 該当データがなかったら処理終了
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BEAllocationDestination>();
            }

            // Column map for destinations, in the order CreateDestinationFromReader reads them;
            // nullable ids go through ToDBInt and Ratio is sent as DbType.Currency.
            List<BatchCommandData<BEAllocationDestination>> batchCommandDataList = new List<BatchCommandData<BEAllocationDestination>>
            {
                new BatchCommandData<BEAllocationDestination>(AllocationDestinationGateway.Columns.AllocationPatternId, DbType.Int32, null
                    , delegate(BEAllocationDestination beInsert) { return beInsert.AllocationPatternId; }),
                new BatchCommandData<BEAllocationDestination>(AllocationDestinationGateway.Columns.AllocationSourceId, DbType.Int32, null
                    , delegate(BEAllocationDestination beInsert) { return beInsert.AllocationSourceId; }),
                new BatchCommandData<BEAllocationDestination>(AllocationDestinationGateway.Columns.MgrId, DbType.Int32, null
                    , delegate(BEAllocationDestination beInsert) { return beInsert.MgrId; }),
                new BatchCommandData<BEAllocationDestination>(AllocationDestinationGateway.Columns.BuId, DbType.Int32, null
                    , delegate(BEAllocationDestination beInsert) { return beInsert.BuId; }),
                new BatchCommandData<BEAllocationDestination>(AllocationDestinationGateway.Columns.KmkId, DbType.Int32, null
                    , delegate(BEAllocationDestination beInsert) { return TableGateway.ToDBInt(beInsert.KmkId); }),
                new BatchCommandData<BEAllocationDestination>(AllocationDestinationGateway.Columns.HojoId, DbType.Int32, null
                    , delegate(BEAllocationDestination beInsert) { return TableGateway.ToDBInt(beInsert.HojoId); }),
                new BatchCommandData<BEAllocationDestination>(AllocationDestinationGateway.Columns.ShoId, DbType.Int32, null
                    , delegate(BEAllocationDestination beInsert) { return TableGateway.ToDBInt(beInsert.ShoId); }),
                new BatchCommandData<BEAllocationDestination>(AllocationDestinationGateway.Columns.Ratio, DbType.Currency, null
                    , delegate(BEAllocationDestination beInsert) { return beInsert.Ratio; }),
            };

            // Last argument 0 and no SetAllNewId: destination rows have no generated id, so their
            // keys must already be stamped by the caller, as BatchInsertWrapper, UpdateWrapper and
            // BatchUpdate do.
            var insertCommand = new BatchInsertCommand<BEAllocationDestination>(AllocationDestinationGateway.TableName,
                                                                                DAAllocationPattern.MaxCount,
                                                                                batchCommandDataList,
                                                                                null,
                                                                                0);
            insertCommand.Execute(beInsertList);

            return beInsertList;
        }

        /// <summary>
        /// 削除を行う
        /// </summary>
        /// <param name="beDelete">対象エンティティ</param>
        /// <returns>件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteDestination(BEAllocationDestination beDelete)
        {
            AllocationDestinationGateway gateWay = new AllocationDestinationGateway();
            return gateWay.Delete();
        }

        /// <summary>
        /// 削除を行う
        /// </summary>
        /// <returns>件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteDestination()
        {
            AllocationDestinationGateway gateWay = new AllocationDestinationGateway();
            // The gateway Delete is called without arguments; which rows it removes is decided
            // inside the gateway.
            return gateWay.Delete();
        }

        /// <summary>
        /// 削除を行う
        /// </summary>
        /// <param name="beDelete">対象エンティティ</param>
        /// <returns>件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteDestinationByPatternId(BEAllocationDestination beDelete)
        {
            AllocationDestinationGateway gateWay = new AllocationDestinationGateway();
            // Uses the entity's AllocationPatternId, so every destination of that pattern is
            // removed.
            return gateWay.DeleteByPatternId(beDelete.AllocationPatternId);
        }

        /// <summary>
        /// 削除を行う
        /// </summary>
        /// <param name="patternId">対象パターンID</param>
        /// <returns>件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteDestinationByPatternId(int patternId)
        {
            AllocationDestinationGateway gateWay = new AllocationDestinationGateway();
            // Removes every destination row of the given pattern id.
            return gateWay.DeleteByPatternId(patternId);
        }

        /// <summary>
        /// 削除を行う
        /// </summary>
        /// <param name="patternIds">対象IDリスト</param>
        /// <returns>件数</returns>
        private int BatchDeleteDestinationByPatternId(IEnumerable<int> patternIds)
        {
            // Like BatchDeleteSourceByPatternId: one DELETE over all given pattern ids through
            // AppendCollection, with no chunking.
            AllocationDestinationGateway gateWay = new AllocationDestinationGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            queryString.Append("DELETE FROM ").Append(AllocationDestinationGateway.TableName);
            whereQuery.AppendCollection(AllocationDestinationGateway.Columns.AllocationPatternId, patternIds);

            return gateWay.ExecuteCommand(queryString, whereQuery.Parameters);
        }

        #endregion

        #region マスタ項目の更新（Ref）

        #region 科目Kmk

        /// <summary>
        /// 科目の参照を更新する
        /// </summary>
        /// <param name="kmkIdList">科目IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefKmkAllocation(List<int> kmkIdList)
        {
            // 配賦元、もしくは配賦先レコードに参照がされている場合、配賦パターンを変更扱いにする
            this.UpdateRefDeleteTargetEntryAllocationPattern(kmkIdList);

            // 配賦先レコードの参照を削除
            this.DeleteRefKmkAllocationDestination(kmkIdList);

            // 配賦元レコードの参照を削除
            this.DeleteRefKmkAllocationSource(kmkIdList);

            // 仮科目配賦設定の初期化
            this.UpdateRefKmkAllocationSource(kmkIdList);

            // 配賦元レコードの元科目、元補助、元諸口の参照を削除
            this.UpdateBaseKmkAllocationSource(EntryItemType.Kmk, kmkIdList);
        }

        /// <summary>
        /// 科目が配賦元、もしくは配賦先レコードで使用されている場合は配賦パターンの更新日を変える
        /// </summary>
        /// <param name="kmkIdList">科目IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefDeleteTargetEntryAllocationPattern(List<int> kmkIdList)
        {
            // 該当データがなかったら処理終了
            if (kmkIdList == null || kmkIdList.Count == 0)
            {
                // A null or empty list sends nothing.
                return;
            }

            StringBuilder queryString = null;

            // queryStringBase is a template whose {0} takes a subquery, and each subquery has its
            // own {0} for the parameter list, so formatting happens twice: first the subquery text
            // goes in, then the parameter names fill every {0} that remains.
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder subQueryDestination = new StringBuilder();
            StringBuilder subQuerySource = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryStringBase.AppendFormat("UPDATE {0} SET ", AllocationPatternGateway.TableName);
            queryStringBase.Append(AllocationPatternGateway.Columns.UpdateTime + " = @" + AllocationPatternGateway.Columns.UpdateTime);
            // Taken once, so every chunk writes the same timestamp.
            DateTime updateTime = DateTime.Now;
            queryStringBase.Append(" WHERE ");
            // The trailing semicolon lets the destination-based and the source-based UPDATE travel
            // as one command text, separated by a line break.
            queryStringBase.Append(AllocationPatternGateway.Columns.Id + " IN({0});");

            subQueryDestination.AppendFormat("SELECT DISTINCT {0} FROM {1}", AllocationDestinationGateway.Columns.AllocationPatternId, AllocationDestinationGateway.TableName);
            subQueryDestination.Append(" WHERE ");
            subQueryDestination.Append(AllocationDestinationGateway.Columns.KmkId + " IN({0})");

            subQuerySource.AppendFormat("SELECT DISTINCT {0} FROM {1}", AllocationSourceGateway.Columns.AllocationPatternId, AllocationSourceGateway.TableName);
            subQuerySource.Append(" WHERE ");
            // The source subquery checks KmkId, BaseKmkId and CalcKmkId; the same {0} appears
            // three times, so the parameter list is written three times while each parameter is
            // added only once.
            subQuerySource.Append(
                AllocationSourceGateway.Columns.KmkId + " IN({0})" + " OR " +
                AllocationSourceGateway.Columns.BaseKmkId + " IN({0})" + " OR " +
                AllocationSourceGateway.Columns.CalcKmkId + " IN({0})");

            // paramNumber is not reset between chunks, so names keep counting: the second chunk
            // starts at the 2001st name.
            int paramNumber = 0;

            // Builds "@" plus the destination gateway's KmkId column name plus a running number
            // for each id, joins the names with ", " and adds a matching Int32 parameter.
            kmkIdList.ForEach(kmkId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.KmkId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkId));

                    // Flushes at 2000 id parameters; the @UpdateTime parameter is added just
                    // before the call, so each command carries 2001. Example: 4500 ids give
                    // commands with 2000, 2000 and 500 ids.
                    if (cmdParam.Count >= 2000)
                    {
                        queryString = new StringBuilder();
                        queryString.AppendFormat(queryStringBase.ToString(), subQueryDestination.ToString());
                        queryString.AppendLine();
                        queryString.AppendFormat(queryStringBase.ToString(), subQuerySource.ToString());
                        cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                        // Second formatting pass: every {0} left in both statements is replaced by
                        // the same parameter list.
                        string commandText = string.Format(queryString.ToString(), inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(commandText, cmdParam.ToArray());
                        // A new builder and a new parameter list for the next chunk; the executed
                        // command got its own array from ToArray.
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                    }
                });

            // Sends the ids left after the last full chunk, adding the UpdateTime parameter the
            // same way.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), subQueryDestination.ToString());
                queryString.AppendLine();
                queryString.AppendFormat(queryStringBase.ToString(), subQuerySource.ToString());
                cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                string commandText = string.Format(queryString.ToString(), inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(commandText, cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 科目が配賦先レコードで使用されている場合の配賦先から科目の参照を削除
        /// </summary>
        /// <param name="kmkIdList">科目IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefKmkAllocationDestination(List<int> kmkIdList)
        {
            // 該当データがなかったら処理終了
            if (kmkIdList == null || kmkIdList.Count == 0)
            {
                // A null or empty list sends nothing.
                return;
            }

            StringBuilder queryString = null;

            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // A destination row is deleted when its own KmkId is in the list, or when the KmkId of
            // its source, found by the correlated subquery on AllocationSourceId, is in the list.
            // Because that subquery reads the source row, UpdateRefKmkAllocation runs this before
            // DeleteRefKmkAllocationSource removes those sources.
            queryStringBase.AppendFormat("DELETE FROM {0}", AllocationDestinationGateway.TableName);
            queryStringBase.Append(" WHERE");
            queryStringBase.Append(" " + AllocationDestinationGateway.Columns.KmkId + " IN({0})");
            queryStringBase.Append(" OR (SELECT " + AllocationSourceGateway.Columns.KmkId + " FROM " + AllocationSourceGateway.TableName);
            queryStringBase.Append(" WHERE " + AllocationSourceGateway.TableName + "." + AllocationSourceGateway.Columns.Id + " = " + AllocationDestinationGateway.TableName + "." + AllocationDestinationGateway.Columns.AllocationSourceId + ")");
            // Both {0} placeholders are filled with the same parameter list by a single format
            // call.
            queryStringBase.Append(" IN({0})");

            int paramNumber = 0;

            kmkIdList.ForEach(kmkId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.KmkId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkId));

                    // Flushes at AllocationDestinationMaxIdCount (1000) parameters, half the 2000
                    // used by the other Kmk steps; each id name appears twice in this statement's
                    // text.
                    if (cmdParam.Count >= AllocationDestinationMaxIdCount)
                    {
                        queryString = new StringBuilder();
                        queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                    }
                });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 科目が配賦元レコードで使用されている場合の配賦元から科目の参照を削除
        /// </summary>
        /// <param name="kmkIdList">科目IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefKmkAllocationSource(List<int> kmkIdList)
        {
            // 該当データがなかったら処理終了
            if (kmkIdList == null || kmkIdList.Count == 0)
            {
                // A null or empty list sends nothing.
                return;
            }

            StringBuilder queryString = null;

            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Only the source KmkId is matched here; rows that use the id in BaseKmkId or
            // CalcKmkId are kept, and the later update steps in UpdateRefKmkAllocation null those
            // columns instead.
            queryStringBase.AppendFormat("DELETE FROM {0}", AllocationSourceGateway.TableName);
            queryStringBase.Append(" WHERE");
            queryStringBase.Append(" " + AllocationSourceGateway.Columns.KmkId + " IN({0})");

            int paramNumber = 0;

            kmkIdList.ForEach(kmkId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.KmkId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkId));

                    // Flushes at 2000 parameters; paramNumber is not reset, so names keep counting
                    // across chunks.
                    if (cmdParam.Count >= 2000)
                    {
                        queryString = new StringBuilder();
                        queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                    }
                });

            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 科目が仮科目配賦設定の参照レコードで使用されていれば科目項目をNull化する
        /// </summary>
        /// <param name="kmkIdList">科目IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefKmkAllocationSource(List<int> kmkIdList)
        {
            // 該当データがなかったら処理終了
            if (kmkIdList == null || kmkIdList.Count == 0)
            {
                // A null or empty list sends nothing.
                return;
            }

            StringBuilder queryString = null;

            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Sources whose CalcKmkId is in the list keep their row but lose all three Calc ids,
            // and AllocationBasis is set to Manual; the enum's short value is written into the SQL
            // text as a literal, not as a parameter.
            queryStringBase.AppendFormat("UPDATE {0} SET ", AllocationSourceGateway.TableName);
            queryStringBase.Append(AllocationSourceGateway.Columns.CalcKmkId + " = " + "NULL" + ", ");
            queryStringBase.Append(AllocationSourceGateway.Columns.CalcHojoId + " = " + "NULL" + ", ");
            queryStringBase.Append(AllocationSourceGateway.Columns.CalcShoId + " = " + "NULL" + ", ");
            queryStringBase.Append(AllocationSourceGateway.Columns.AllocationBasis + " = " + ((short)AllocationBasis.Manual).ToString());
            queryStringBase.Append(" WHERE " + AllocationSourceGateway.Columns.CalcKmkId + " IN({0})");

            int paramNumber = 0;

            kmkIdList.ForEach(kmkId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationSourceGateway.Columns.KmkId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkId));

                    // Flushes at 2000 parameters and starts a new list, as in the other Kmk steps.
                    if (cmdParam.Count >= 2000)
                    {
                        queryString = new StringBuilder();
                        queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                    }
                });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        #endregion

        #region 補助Hojo

        /// <summary>
        /// 補助の参照を更新する
        /// </summary>
        /// <param name="hojoIdList">補助IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefHojoAllocation(List<int> hojoIdList)
        {
            // 配賦元、もしくは配賦先レコードに参照がされている場合、配賦パターンを変更扱いにする
            this.UpdateRefHojoAllocationPattern(hojoIdList);

            // 配賦先レコードの参照を削除
            this.DeleteRefHojoAllocationDestination(hojoIdList);

            // 配賦元レコードの参照を削除
            this.DeleteRefHojoAllocationSource(hojoIdList);

            // 仮科目配賦設定の初期化
            this.UpdateRefHojoAllocationSource(hojoIdList);

            // 配賦元レコードの元科目、元補助、元諸口の参照を削除
            this.UpdateBaseKmkAllocationSource(EntryItemType.Cyu, hojoIdList);
        }

        /// <summary>
        /// 補助が配賦元、もしくは配賦先レコードで使用されている場合は配賦パターンの更新日を変える
        /// </summary>
        /// <param name="hojoIdList">補助IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefHojoAllocationPattern(List<int> hojoIdList)
        {
            // There is no null or empty check: an empty list sends nothing because nothing is ever
            // flushed, and the list must not be null since ForEach is called on it.
            StringBuilder queryStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // One timestamp for every statement this call sends.
            DateTime updateTime = DateTime.Now;

            // Two WHERE fragments, one over the destination HojoId, one over the source HojoId,
            // BaseHojoId and CalcHojoId. {{0}} comes out of string.Format as {0}, the placeholder
            // later filled with the parameter list.
            string[] subQueries = new string[]
                {
                    string.Format(" {0} IN (SELECT DISTINCT {1} FROM {2} WHERE {3} IN ({{0}}))",
                        AllocationPatternGateway.Columns.Id,
                        AllocationDestinationGateway.Columns.AllocationPatternId,
                        AllocationDestinationGateway.TableName,
                        AllocationDestinationGateway.Columns.HojoId),
                    string.Format(" {0} IN (SELECT DISTINCT {1} FROM {2} WHERE {3} IN ({{0}}) OR {4} IN ({{0}}) OR {5} IN ({{0}}))",
                        AllocationPatternGateway.Columns.Id,
                        AllocationSourceGateway.Columns.AllocationPatternId,
                        AllocationSourceGateway.TableName,
                        AllocationSourceGateway.Columns.HojoId,
                        AllocationSourceGateway.Columns.BaseHojoId,
                        AllocationSourceGateway.Columns.CalcHojoId)
                };

            // Each fragment runs as its own UPDATE, unlike the Kmk version, which joins both into
            // one command text; queryStringBase is emptied at the end of every pass.
            for (int subQueryIndex = 0, subQueryCount = subQueries.Length; subQueryIndex < subQueryCount; ++subQueryIndex)
            {
                queryStringBase.AppendFormat("UPDATE {0} SET {1} = @{1}", AllocationPatternGateway.TableName, AllocationPatternGateway.Columns.UpdateTime);
                queryStringBase.Append(" WHERE");
                queryStringBase.Append(subQueries[subQueryIndex]);

                // The template for this pass, reused for every chunk of it.
                string queryBase = queryStringBase.ToString();
                StringBuilder inParamStringBase = new StringBuilder();

                int paramNumber = 0;

                // The whole id list is walked once per fragment, so each id is sent twice in
                // total, once per statement.
                hojoIdList.ForEach(hojoId =>
                    {
                        if (inParamStringBase.Length > 0)
                        {
                            inParamStringBase.Append(", ");
                        }

                        string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.HojoId, ++paramNumber);
                        inParamStringBase.Append(paramName);
                        cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, hojoId));

                        // At 2000 id parameters the @UpdateTime parameter is added and the
                        // statement runs; paramNumber then restarts so the next command names its
                        // parameters from 1 again.
                        if (cmdParam.Count >= 2000)
                        {
                            cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                            string queryString = string.Format(queryBase, inParamStringBase.ToString());
                            Database db = new Database();
                            db.ExecuteCommand(queryString, cmdParam.ToArray());
                            inParamStringBase = new StringBuilder();
                            cmdParam = new List<IDbDataParameter>();
                            paramNumber = 0;
                        }
                    });

                // Sends the rest and resets the lists so the next fragment starts with no
                // parameters.
                if (inParamStringBase.Length > 0)
                {
                    // 最後のパラメータ文字列
                    cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                    string queryString = string.Format(queryBase, inParamStringBase.ToString());
                    Database db = new Database();
                    db.ExecuteCommand(queryString, cmdParam.ToArray());
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    paramNumber = 0;
                }

                // Emptying the builder lets the next pass append a fresh UPDATE instead of
                // extending the previous one.
                queryStringBase.Length = 0;
            }
        }

        /// <summary>
        /// 補助が配賦先レコードで使用されている場合の配賦先から補助の参照を削除
        /// </summary>
        /// <param name="hojoIdList">補助IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefHojoAllocationDestination(List<int> hojoIdList)
        {
            // No null or empty check, the same as UpdateRefHojoAllocationPattern.
            StringBuilder queryStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Two DELETE conditions: the destination's own HojoId, and the HojoId of its source
            // through a correlated subquery on AllocationSourceId. They run as separate
            // statements, the direct one first, and both before DeleteRefHojoAllocationSource in
            // UpdateRefHojoAllocation, since the second reads source rows.
            string[] subQueries = new string[]
                {
                    string.Format(" {0} IN({{0}})", AllocationDestinationGateway.Columns.HojoId),
                    string.Format("(SELECT {0} FROM {1} WHERE {1}.{2} = {3}.{4}) IN({{0}})",
                        AllocationSourceGateway.Columns.HojoId,
                        AllocationSourceGateway.TableName,
                        AllocationSourceGateway.Columns.Id,
                        AllocationDestinationGateway.TableName,
                        AllocationDestinationGateway.Columns.AllocationSourceId)
                };

            // One pass per condition, each with its own chunks of the whole id list.
            for (int subQueryIndex = 0, subQueryCount = subQueries.Length; subQueryIndex < subQueryCount; ++subQueryIndex)
            {
                queryStringBase.AppendFormat("DELETE FROM {0}", AllocationDestinationGateway.TableName);
                queryStringBase.Append(" WHERE");
                queryStringBase.Append(subQueries[subQueryIndex]);

                string queryBase = queryStringBase.ToString();
                StringBuilder inParamStringBase = new StringBuilder();

                int paramNumber = 0;

                hojoIdList.ForEach(hojoId =>
                    {
                        if (inParamStringBase.Length > 0)
                        {
                            inParamStringBase.Append(", ");
                        }

                        string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.HojoId, ++paramNumber);
                        inParamStringBase.Append(paramName);
                        cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, hojoId));

                        // Flushes at AllocationDestinationMaxIdCount (1000) and restarts the
                        // parameter numbering.
                        if (cmdParam.Count >= AllocationDestinationMaxIdCount)
                        {
                            string queryString = string.Format(queryBase, inParamStringBase.ToString());
                            Database db = new Database();
                            db.ExecuteCommand(queryString, cmdParam.ToArray());
                            inParamStringBase = new StringBuilder();
                            cmdParam = new List<IDbDataParameter>();
                            paramNumber = 0;
                        }
                    });

                // Sends the rest and resets the lists before the next condition.
                if (inParamStringBase.Length > 0)
                {
                    // 最後のパラメータ文字列
                    string queryString = string.Format(queryBase, inParamStringBase.ToString());
                    Database db = new Database();
                    db.ExecuteCommand(queryString, cmdParam.ToArray());
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    paramNumber = 0;
                }

                // Emptying the builder lets the next pass start a fresh DELETE.
                queryStringBase.Length = 0;
            }
        }

        /// <summary>
        /// 補助が配賦元レコードで使用されている場合の配賦元レコードの削除
        /// </summary>
        /// <param name="hojoIdList">補助IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefHojoAllocationSource(List<int> hojoIdList)
        {
            // No null or empty check; only the source HojoId is matched, while BaseHojoId and
            // CalcHojoId are handled by the update steps that follow in UpdateRefHojoAllocation.
            StringBuilder queryStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryStringBase.AppendFormat("DELETE FROM {0}", AllocationSourceGateway.TableName);
            queryStringBase.Append(" WHERE");
            queryStringBase.Append(" " + AllocationSourceGateway.Columns.HojoId + " IN ({0})");

            string queryBase = queryStringBase.ToString();
            StringBuilder inParamStringBase = new StringBuilder();

            int paramNumber = 0;

            hojoIdList.ForEach(hojoId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.HojoId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, hojoId));

                    // Flushes at 2000 parameters and restarts the numbering.
                    if (cmdParam.Count >= 2000)
                    {
                        string queryString = string.Format(queryBase, inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(queryString, cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                        paramNumber = 0;
                    }
                });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                string queryString = string.Format(queryBase, inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString, cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 補助が仮科目配賦設定の参照レコードで使用されていれば科目項目をNull化する
        /// </summary>
        /// <param name="hojoIdList">補助IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefHojoAllocationSource(List<int> hojoIdList)
        {
            // 該当データがなかったら処理終了
            if (hojoIdList == null || hojoIdList.Count == 0)
            {
                // A null or empty list sends nothing.
                return;
            }

            StringBuilder queryString = null;

            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Sources whose CalcHojoId is in the list lose all three Calc ids and fall back to
            // AllocationBasis.Manual, written into the SQL text as a literal.
            queryStringBase.AppendFormat("UPDATE {0} SET ", AllocationSourceGateway.TableName);
            queryStringBase.Append(AllocationSourceGateway.Columns.CalcKmkId + " = " + "NULL" + ", ");
            queryStringBase.Append(AllocationSourceGateway.Columns.CalcHojoId + " = " + "NULL" + ", ");
            queryStringBase.Append(AllocationSourceGateway.Columns.CalcShoId + " = " + "NULL" + ", ");
            queryStringBase.Append(AllocationSourceGateway.Columns.AllocationBasis + " = " + ((short)AllocationBasis.Manual).ToString());
            queryStringBase.Append(" WHERE " + AllocationSourceGateway.Columns.CalcHojoId + " IN({0})");

            int paramNumber = 0;

            hojoIdList.ForEach(kmkId =>
            {
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }

                string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.HojoId, ++paramNumber);
                inParamStringBase.Append(paramName);
                cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkId));

                // Flushes at 2000 parameters; unlike the other Hojo steps, numbering continues
                // across chunks here.
                if (cmdParam.Count >= 2000)
                {
                    queryString = new StringBuilder();
                    queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                    Database db = new Database();
                    db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }
            });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        #endregion

        #region 諸口Sho

        /// <summary>
        /// 諸口の参照を更新する
        /// </summary>
        /// <param name="shoIdList">諸口IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefShoAllocation(List<int> shoIdList)
        {
            // 配賦元、もしくは配賦先レコードに参照がされている場合、配賦パターンを変更扱いにする
            this.UpdateRefShoAllocationPattern(shoIdList);

            // 配賦先レコードの参照を削除
            this.DeleteRefShoAllocationDestination(shoIdList);

            // 配賦元レコードの参照を削除
            this.DeleteRefShoAllocationSource(shoIdList);

            // 仮科目配賦設定の初期化
            this.UpdateRefShoAllocationSource(shoIdList);

            // 配賦元レコードの元科目、元補助、元諸口の参照を削除
            this.UpdateBaseKmkAllocationSource(EntryItemType.Sho, shoIdList);
        }

        /// <summary>
        /// 諸口が配賦元、もしくは配賦先レコードで使用されている場合は配賦パターンの更新日を変える
        /// </summary>
        /// <param name="shoIdList">諸口IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefShoAllocationPattern(List<int> shoIdList)
        {
            // Same shape as UpdateRefHojoAllocationPattern, over ShoId, BaseShoId and CalcShoId,
            // with no null or empty check and one timestamp per call.
            StringBuilder queryStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            DateTime updateTime = DateTime.Now;

            // One fragment for the destination ShoId and one for the three source Sho columns;
            // {{0}} becomes the {0} placeholder for the parameter list.
            string[] subQueries = new string[]
                {
                    string.Format(" {0} IN (SELECT DISTINCT {1} FROM {2} WHERE {3} IN ({{0}}))",
                        AllocationPatternGateway.Columns.Id,
                        AllocationDestinationGateway.Columns.AllocationPatternId,
                        AllocationDestinationGateway.TableName,
                        AllocationDestinationGateway.Columns.ShoId),
                    string.Format(" {0} IN (SELECT DISTINCT {1} FROM {2} WHERE {3} IN ({{0}}) OR {4} IN ({{0}}) OR {5} IN ({{0}}))",
                        AllocationPatternGateway.Columns.Id,
                        AllocationSourceGateway.Columns.AllocationPatternId,
                        AllocationSourceGateway.TableName,
                        AllocationSourceGateway.Columns.ShoId,
                        AllocationSourceGateway.Columns.BaseShoId,
                        AllocationSourceGateway.Columns.CalcShoId)
                };

            // Each fragment runs as its own UPDATE; the builder is emptied after each pass.
            for (int subQueryIndex = 0, subQueryCount = subQueries.Length; subQueryIndex < subQueryCount; ++subQueryIndex)
            {
                queryStringBase.AppendFormat("UPDATE {0} SET {1} = @{1}", AllocationPatternGateway.TableName, AllocationPatternGateway.Columns.UpdateTime);
                queryStringBase.Append(" WHERE");
                queryStringBase.Append(subQueries[subQueryIndex]);

                string queryBase = queryStringBase.ToString();
                StringBuilder inParamStringBase = new StringBuilder();

                int paramNumber = 0;

                shoIdList.ForEach(hojoId =>
                    {
                        if (inParamStringBase.Length > 0)
                        {
                            inParamStringBase.Append(", ");
                        }

                        string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.ShoId, ++paramNumber);
                        inParamStringBase.Append(paramName);
                        cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, hojoId));

                        // At 2000 id parameters @UpdateTime is added, the statement runs and
                        // numbering restarts.
                        if (cmdParam.Count >= 2000)
                        {
                            cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                            string queryString = string.Format(queryBase, inParamStringBase.ToString());
                            Database db = new Database();
                            db.ExecuteCommand(queryString, cmdParam.ToArray());
                            inParamStringBase = new StringBuilder();
                            cmdParam = new List<IDbDataParameter>();
                            paramNumber = 0;
                        }
                    });

                // Sends the rest and resets the lists before the next fragment.
                if (inParamStringBase.Length > 0)
                {
                    // 最後のパラメータ文字列
                    cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                    string queryString = string.Format(queryBase, inParamStringBase.ToString());
                    Database db = new Database();
                    db.ExecuteCommand(queryString, cmdParam.ToArray());
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    paramNumber = 0;
                }

                // Emptying the builder lets the next pass start a fresh UPDATE.
                queryStringBase.Length = 0;
            }
        }

        /// <summary>
        /// 諸口が配賦先レコードで使用されている場合の配賦先から諸口の参照を削除
        /// </summary>
        /// <param name="shoIdList">諸口IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefShoAllocationDestination(List<int> shoIdList)
        {
            // Same two-statement delete as the Hojo destination step, on ShoId directly and on the
            // source's ShoId through the correlated subquery, with no null or empty check.
            StringBuilder queryStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            string[] subQueries = new string[]
                {
                    string.Format(" {0} IN({{0}})", AllocationDestinationGateway.Columns.ShoId),
                    string.Format("(SELECT {0} FROM {1} WHERE {1}.{2} = {3}.{4}) IN({{0}})",
                        AllocationSourceGateway.Columns.ShoId,
                        AllocationSourceGateway.TableName,
                        AllocationSourceGateway.Columns.Id,
                        AllocationDestinationGateway.TableName,
                        AllocationDestinationGateway.Columns.AllocationSourceId)
                };

            // One pass per condition, each walking the whole id list.
            for (int subQueryIndex = 0, subQueryCount = subQueries.Length; subQueryIndex < subQueryCount; ++subQueryIndex)
            {
                queryStringBase.AppendFormat("DELETE FROM {0}", AllocationDestinationGateway.TableName);
                queryStringBase.Append(" WHERE");
                queryStringBase.Append(subQueries[subQueryIndex]);

                string queryBase = queryStringBase.ToString();
                StringBuilder inParamStringBase = new StringBuilder();

                int paramNumber = 0;

                shoIdList.ForEach(hojoId =>
                    {
                        if (inParamStringBase.Length > 0)
                        {
                            inParamStringBase.Append(", ");
                        }

                        string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.ShoId, ++paramNumber);
                        inParamStringBase.Append(paramName);
                        cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, hojoId));

                        // Flushes at AllocationDestinationMaxIdCount (1000) and restarts the
                        // numbering.
                        if (cmdParam.Count >= AllocationDestinationMaxIdCount)
                        {
                            string queryString = string.Format(queryBase, inParamStringBase.ToString());
                            Database db = new Database();
                            db.ExecuteCommand(queryString, cmdParam.ToArray());
                            inParamStringBase = new StringBuilder();
                            cmdParam = new List<IDbDataParameter>();
                            paramNumber = 0;
                        }
                    });

                // Sends the rest and resets the lists before the next condition.
                if (inParamStringBase.Length > 0)
                {
                    // 最後のパラメータ文字列
                    string queryString = string.Format(queryBase, inParamStringBase.ToString());
                    Database db = new Database();
                    db.ExecuteCommand(queryString, cmdParam.ToArray());
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    paramNumber = 0;
                }

                queryStringBase.Length = 0;
            }
        }

        /// <summary>
        /// 諸口が配賦元レコードで使用されている場合の配賦元レコードの削除
        /// </summary>
        /// <param name="shoIdList">諸口IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefShoAllocationSource(List<int> shoIdList)
        {
            // No null or empty check; only the source ShoId is matched, BaseShoId and CalcShoId
            // are cleared by the later update steps of UpdateRefShoAllocation.
            StringBuilder queryStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryStringBase.AppendFormat("DELETE FROM {0}", AllocationSourceGateway.TableName);
            queryStringBase.Append(" WHERE");
            queryStringBase.Append(" " + AllocationSourceGateway.Columns.ShoId + " IN ({0})");
            
            string queryBase = queryStringBase.ToString();
            StringBuilder inParamStringBase = new StringBuilder();

            int paramNumber = 0;

            shoIdList.ForEach(hojoId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.ShoId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, hojoId));

                    // Flushes at 2000 parameters and restarts the numbering.
                    if (cmdParam.Count >= 2000)
                    {
                        string queryString = string.Format(queryBase, inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(queryString, cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                        paramNumber = 0;
                    }
                });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                string queryString = string.Format(queryBase, inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString, cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 諸口が仮科目配賦設定の参照レコードで使用されていれば科目項目をNull化する
        /// </summary>
        /// <param name="shoIdList">諸口IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefShoAllocationSource(List<int> shoIdList)
        {
            // 該当データがなかったら処理終了
            if (shoIdList == null || shoIdList.Count == 0)
            {
                // A null or empty list sends nothing.
                return;
            }

            StringBuilder queryString = null;

            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Sources whose CalcShoId is in the list lose all three Calc ids and fall back to
            // AllocationBasis.Manual, written as a literal.
            queryStringBase.AppendFormat("UPDATE {0} SET ", AllocationSourceGateway.TableName);
            queryStringBase.Append(AllocationSourceGateway.Columns.CalcKmkId + " = " + "NULL" + ", ");
            queryStringBase.Append(AllocationSourceGateway.Columns.CalcHojoId + " = " + "NULL" + ", ");
            queryStringBase.Append(AllocationSourceGateway.Columns.CalcShoId + " = " + "NULL" + ", ");
            queryStringBase.Append(AllocationSourceGateway.Columns.AllocationBasis + " = " + ((short)AllocationBasis.Manual).ToString());
            queryStringBase.Append(" WHERE " + AllocationSourceGateway.Columns.CalcShoId + " IN({0})");

            int paramNumber = 0;

            shoIdList.ForEach(kmkId =>
            {
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }

                string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.ShoId, ++paramNumber);
                inParamStringBase.Append(paramName);
                cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkId));

                // Flushes at 2000 parameters; numbering continues across chunks here.
                if (cmdParam.Count >= 2000)
                {
                    queryString = new StringBuilder();
                    queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                    Database db = new Database();
                    db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }
            });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        #endregion

        #region 配賦方式AllocationBasis

        /// <summary>
        /// 配賦方式の参照を更新する
        /// </summary>
        /// <param name="allocationBasisIdList">配賦方式IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefAllocationBasis(List<int> allocationBasisIdList)
        {
            // 配賦パターンの更新日時を更新
            this.UpdateAllocationPattern_RefAllocationBasis(allocationBasisIdList);

            // 配賦元レコードの削除
            this.DeleteAllocationSource_RefAllocationBasis(allocationBasisIdList);
        }

        /// <summary>
        /// 配賦方式が配賦元レコードで使用されている場合は配賦パターンの更新日を変える
        /// </summary>
        /// <param name="allocationBasisIdList">配賦方式IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateAllocationPattern_RefAllocationBasis(List<int> allocationBasisIdList)
        {
            // No null or empty check; one UPDATE whose subquery matches sources by
            // AllocationBasisId, so only patterns that have such sources get a new UpdateTime.
            // UpdateRefAllocationBasis runs this before the delete below, while those sources
            // still exist.
            StringBuilder queryStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            DateTime updateTime = DateTime.Now;

            queryStringBase.AppendFormat("UPDATE {0} SET {1} = @{1}", AllocationPatternGateway.TableName, AllocationPatternGateway.Columns.UpdateTime);

            // {{0}} comes out of AppendFormat as {0}, later filled with the parameter list.
            queryStringBase.AppendFormat(
                " WHERE {0} IN (SELECT DISTINCT {1} FROM {2} WHERE {3} IN ({{0}}))",
                AllocationPatternGateway.Columns.Id,
                AllocationSourceGateway.Columns.AllocationPatternId,
                AllocationSourceGateway.TableName,
                AllocationSourceGateway.Columns.AllocationBasisId);

            string queryBase = queryStringBase.ToString();
            StringBuilder inParamStringBase = new StringBuilder();

            int paramNumber = 0;

            allocationBasisIdList.ForEach(allocationBasisId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationSourceGateway.Columns.AllocationBasisId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, allocationBasisId));

                    // At 2000 id parameters @UpdateTime is added, the statement runs and numbering
                    // restarts.
                    if (cmdParam.Count >= 2000)
                    {
                        cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                        string queryString = string.Format(queryBase, inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(queryString, cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                        paramNumber = 0;
                    }
                });

            // Sends the ids left after the last full chunk with the same timestamp.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                string queryString = string.Format(queryBase, inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString, cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 配賦方式が配賦元レコードで使用されている場合の配賦元レコードの削除
        /// </summary>
        /// <param name="allocationBasisIdList">配賦方式IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteAllocationSource_RefAllocationBasis(List<int> allocationBasisIdList)
        {
            // Deletes the source rows that use any of the given basis ids; only the source table
            // is touched, with no null or empty check.
            StringBuilder queryStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryStringBase.AppendFormat("DELETE FROM {0}", AllocationSourceGateway.TableName);
            queryStringBase.Append(" WHERE " + AllocationSourceGateway.Columns.AllocationBasisId + " IN ({0})");

            string queryBase = queryStringBase.ToString();
            StringBuilder inParamStringBase = new StringBuilder();

            int paramNumber = 0;

            allocationBasisIdList.ForEach(allocationBasisId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationSourceGateway.Columns.AllocationBasisId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, allocationBasisId));

                    // Flushes at 2000 parameters and restarts the numbering.
                    if (cmdParam.Count >= 2000)
                    {
                        string queryString = string.Format(queryBase, inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(queryString, cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                        paramNumber = 0;
                    }
                });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                string queryString = string.Format(queryBase, inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString, cmdParam.ToArray());
            }
        }

        #endregion

        #region 部門Mgr

        /// <summary>
        /// 部門の参照を更新する
        /// </summary>
        /// <param name="mgrIdList">部門IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefMgrAllocation(List<int> mgrIdList)
        {
            // 配賦元、もしくは配賦先レコードに参照がされている場合、配賦パターンを変更扱いにする
            this.UpdateRefMgrAllocationPattern(mgrIdList);

            // 配賦先レコードの参照を削除
            this.DeleteRefMgrAllocationDestination(mgrIdList);

            // 配賦元レコードの参照を削除
            this.DeleteRefMgrAllocationSource(mgrIdList);
        }

        /// <summary>
        /// 部門が配賦元、もしくは配賦先レコードで使用されている場合は配賦パターンの更新日を変える
        /// </summary>
        /// <param name="mgrIdList">部門IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefMgrAllocationPattern(List<int> mgrIdList)
        {
            // 該当データがなかったら処理終了
            if (mgrIdList == null || mgrIdList.Count == 0)
            {
                // A null or empty list sends nothing.
                return;
            }

            StringBuilder queryString = null;

            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder subQueryDestination = new StringBuilder();
            StringBuilder subQuerySource = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Same two-statement command text as UpdateRefDeleteTargetEntryAllocationPattern, but
            // each subquery checks a single MgrId column.
            queryStringBase.AppendFormat("UPDATE {0} SET ", AllocationPatternGateway.TableName);
            queryStringBase.Append(AllocationPatternGateway.Columns.UpdateTime + " = @" + AllocationPatternGateway.Columns.UpdateTime);
            // Taken once, so every chunk writes the same timestamp.
            DateTime updateTime = DateTime.Now;
            queryStringBase.Append(" WHERE ");
            queryStringBase.Append(AllocationPatternGateway.Columns.Id + " IN({0});");

            subQueryDestination.AppendFormat("SELECT DISTINCT {0} FROM {1}", AllocationDestinationGateway.Columns.AllocationPatternId, AllocationDestinationGateway.TableName);
            subQueryDestination.Append(" WHERE ");
            subQueryDestination.Append(AllocationDestinationGateway.Columns.MgrId + " IN({0})");

            subQuerySource.AppendFormat("SELECT DISTINCT {0} FROM {1}", AllocationSourceGateway.Columns.AllocationPatternId, AllocationSourceGateway.TableName);
            subQuerySource.Append(" WHERE ");
            subQuerySource.Append(AllocationSourceGateway.Columns.MgrId + " IN({0})");

            int paramNumber = 0;

            mgrIdList.ForEach(mgrId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.MgrId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, mgrId));

                    // At 2000 id parameters @UpdateTime is added and the command runs; numbering
                    // continues across chunks.
                    if (cmdParam.Count >= 2000)
                    {
                        queryString = new StringBuilder();
                        queryString.AppendFormat(queryStringBase.ToString(), subQueryDestination.ToString());
                        queryString.AppendLine();
                        queryString.AppendFormat(queryStringBase.ToString(), subQuerySource.ToString());
                        cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                        // Second formatting pass fills the {0} in both subqueries with the same
                        // parameter list.
                        string queryString1 = string.Format(queryString.ToString(), inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(queryString1, cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                    }
                });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), subQueryDestination.ToString());
                queryString.AppendLine();
                queryString.AppendFormat(queryStringBase.ToString(), subQuerySource.ToString());
                cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                string queryString1 = string.Format(queryString.ToString(), inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString1, cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 部門が配賦先レコードで使用されている場合の配賦先から部門の参照を削除
        /// </summary>
        /// <param name="mgrIdList">部門IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefMgrAllocationDestination(List<int> mgrIdList)
        {
            // 該当データがなかったら処理終了
            if (mgrIdList == null || mgrIdList.Count == 0)
            {
                // A null or empty list sends nothing.
                return;
            }

            StringBuilder queryString = null;

            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Same either-or condition as the Kmk destination delete: the destination's MgrId, or
            // its source's MgrId via the correlated subquery; it runs before
            // DeleteRefMgrAllocationSource, which removes those sources.
            queryStringBase.AppendFormat("DELETE FROM {0}", AllocationDestinationGateway.TableName);
            queryStringBase.Append(" WHERE " + AllocationDestinationGateway.Columns.MgrId + " IN({0})");
            queryStringBase.Append(" OR (SELECT " + AllocationSourceGateway.Columns.MgrId + " FROM " + AllocationSourceGateway.TableName);
            queryStringBase.Append(" WHERE " + AllocationSourceGateway.TableName + "." + AllocationSourceGateway.Columns.Id + " = " + AllocationDestinationGateway.TableName + "." + AllocationDestinationGateway.Columns.AllocationSourceId + ")");
            queryStringBase.Append(" IN({0})");

            int paramNumber = 0;

            mgrIdList.ForEach(mgrId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.MgrId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, mgrId));

                    // Flushes at AllocationDestinationMaxIdCount (1000); each id name appears
                    // twice in this statement.
                    if (cmdParam.Count >= AllocationDestinationMaxIdCount)
                    {
                        queryString = new StringBuilder();
                        queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                    }
                });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 部門が配賦元レコードで使用されている場合の配賦元レコードの削除
        /// </summary>
        /// <param name="mgrIdList">部門IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefMgrAllocationSource(List<int> mgrIdList)
        {
            // 該当データがなかったら処理終了
            if (mgrIdList == null || mgrIdList.Count == 0)
            {
                // A null or empty list sends nothing.
                return;
            }

            StringBuilder queryString = null;

            // パラメータ文字列
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Deletes sources by MgrId, flushing at AllocationDestinationMaxIdCount rather than
            // the 2000 used by the Kmk source delete.
            queryStringBase.AppendFormat("DELETE FROM {0} ", AllocationSourceGateway.TableName);
            queryStringBase.Append("WHERE " + AllocationSourceGateway.Columns.MgrId + " IN({0})");

            int paramNumber = 0;

            mgrIdList.ForEach(mgrId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.MgrId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, mgrId));

                    // Flushes at 1000 parameters; numbering continues across chunks.
                    if (cmdParam.Count >= AllocationDestinationMaxIdCount)
                    {
                        queryString = new StringBuilder();
                        queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                    }
                });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        #endregion

        #region 部署Bu

        /// <summary>
        /// 部署の参照を更新する
        /// </summary>
        /// <param name="buIdList">部署IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefBuAllocation(List<int> buIdList)
        {
            // 配賦元、もしくは配賦先レコードに参照がされている場合、配賦パターンを変更扱いにする
            this.UpdateRefBuAllocationPattern(buIdList);

            // 配賦先レコードの参照を削除
            this.DeleteRefBuAllocationDestination(buIdList);

            // 配賦元レコードの参照を削除
            this.DeleteRefBuAllocationSource(buIdList);
        }

        /// <summary>
        /// 部署が配賦元、もしくは配賦先レコードで使用されている場合は配賦パターンの更新日を変える
        /// </summary>
        /// <param name="buIdList">部署IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefBuAllocationPattern(List<int> buIdList)
        {
            // 該当データがなかったら処理終了
            if (buIdList == null || buIdList.Count == 0)
            {
                // A null or empty list sends nothing.
                return;
            }

            StringBuilder queryString = null;

            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder subQueryDestination = new StringBuilder();
            StringBuilder subQuerySource = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Same two-statement command text as the Mgr version, with BuId in each subquery and
            // one timestamp for all chunks.
            queryStringBase.AppendFormat("UPDATE {0} SET ", AllocationPatternGateway.TableName);
            queryStringBase.Append(AllocationPatternGateway.Columns.UpdateTime + " = @" + AllocationPatternGateway.Columns.UpdateTime);
            DateTime updateTime = DateTime.Now;
            queryStringBase.Append(" WHERE ");
            queryStringBase.Append(AllocationPatternGateway.Columns.Id + " IN({0});");

            subQueryDestination.AppendFormat("SELECT DISTINCT {0} FROM {1}", AllocationDestinationGateway.Columns.AllocationPatternId, AllocationDestinationGateway.TableName);
            subQueryDestination.Append(" WHERE ");
            subQueryDestination.Append(AllocationDestinationGateway.Columns.BuId + " IN({0})");

            subQuerySource.AppendFormat("SELECT DISTINCT {0} FROM {1}", AllocationSourceGateway.Columns.AllocationPatternId, AllocationSourceGateway.TableName);
            subQuerySource.Append(" WHERE ");
            subQuerySource.Append(AllocationSourceGateway.Columns.BuId + " IN({0})");

            int paramNumber = 0;

            buIdList.ForEach(buId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.BuId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, buId));

                    // At 2000 id parameters @UpdateTime is added and the command runs; numbering
                    // continues across chunks.
                    if (cmdParam.Count >= 2000)
                    {
                        queryString = new StringBuilder();
                        queryString.AppendFormat(queryStringBase.ToString(), subQueryDestination.ToString());
                        queryString.AppendLine();
                        queryString.AppendFormat(queryStringBase.ToString(), subQuerySource.ToString());
                        cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                        string queryString1 = string.Format(queryString.ToString(), inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(queryString1, cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                    }
                });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), subQueryDestination.ToString());
                queryString.AppendLine();
                queryString.AppendFormat(queryStringBase.ToString(), subQuerySource.ToString());
                cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                string queryString1 = string.Format(queryString.ToString(), inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString1, cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 部署が配賦先レコードで使用されている場合の配賦先から部署の参照を削除
        /// </summary>
        /// <param name="buIdList">部署IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefBuAllocationDestination(List<int> buIdList)
        {
            // 該当データがなかったら処理終了
            if (buIdList == null || buIdList.Count == 0)
            {
                // A null or empty list sends nothing.
                return;
            }

            StringBuilder queryString = null;

            // パラメータ文字列
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Deletes destinations whose own BuId, or whose source's BuId via the correlated
            // subquery, is in the list; it runs before the Bu source delete, which removes those
            // sources.
            queryStringBase.AppendFormat("DELETE FROM {0}", AllocationDestinationGateway.TableName);
            queryStringBase.Append(" WHERE " + AllocationDestinationGateway.Columns.BuId + " IN({0})");
            queryStringBase.Append(" OR (SELECT " + AllocationSourceGateway.Columns.BuId + " FROM " + AllocationSourceGateway.TableName);
            queryStringBase.Append(" WHERE " + AllocationSourceGateway.TableName + "." + AllocationSourceGateway.Columns.Id + " = " + AllocationDestinationGateway.TableName + "." + AllocationDestinationGateway.Columns.AllocationSourceId + ")");
            queryStringBase.Append(" IN({0})");

            int paramNumber = 0;

            buIdList.ForEach(buId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.BuId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, buId));

                    // Flushes at AllocationDestinationMaxIdCount (1000).
                    if (cmdParam.Count >= AllocationDestinationMaxIdCount)
                    {
                        queryString = new StringBuilder();
                        queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                    }
                });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 部署が配賦元レコードで使用されている場合の配賦元レコードの削除
        /// </summary>
        /// <param name="buIdList">部署IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefBuAllocationSource(List<int> buIdList)
        {
            // 該当データがなかったら処理終了
            if (buIdList == null || buIdList.Count == 0)
            {
                // A null or empty list sends nothing.
                return;
            }

            StringBuilder queryString = null;

            // パラメータ文字列
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Deletes sources by BuId, flushing at AllocationDestinationMaxIdCount.
            queryStringBase.AppendFormat("DELETE FROM {0} ", AllocationSourceGateway.TableName);
            queryStringBase.Append("WHERE " + AllocationSourceGateway.Columns.BuId + " IN({0})");

            int paramNumber = 0;

            buIdList.ForEach(buId =>
                {
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }

                    string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.BuId, ++paramNumber);
                    inParamStringBase.Append(paramName);
                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, buId));

                    // Flushes at 1000 parameters; numbering continues across chunks.
                    if (cmdParam.Count >= AllocationDestinationMaxIdCount)
                    {
                        queryString = new StringBuilder();
                        queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                        Database db = new Database();
                        db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                    }
                });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        #endregion

        #region 全部署AllBu

        /// <summary>
        /// 全部署の参照を更新する
        /// </summary>
        /// <param name="mgrId">部門ID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefAllBuAllocation(int mgrId)
        {
            // 配賦元、もしくは配賦先レコードに参照がされている場合、配賦パターンを変更扱いにする
            this.UpdateRefAllBuAllocationPattern(mgrId);

            // 配賦先レコードの参照を削除
            this.DeleteRefAllBuAllocationDestination(mgrId);

            // 配賦元レコードの参照を削除
            this.DeleteRefAllBuAllocationSource(mgrId);
        }

        /// <summary>
        /// 部門の部署が配賦元、もしくは配賦先レコードで使用されている場合は配賦パターンの更新日を変える
        /// </summary>
        /// <param name="mgrId">部門ID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefAllBuAllocationPattern(int mgrId)
        {
            // Only positive mgrId values are processed; 0 or a negative value sends nothing.
            if (mgrId < 1)
            {
                return;
            }

            StringBuilder queryString = new StringBuilder();
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder subQueryDestination = new StringBuilder();
            StringBuilder subQuerySource = new StringBuilder();
            StringBuilder bsIdSubQuery = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryStringBase.AppendFormat("UPDATE {0} SET ", AllocationPatternGateway.TableName);
            queryStringBase.Append(AllocationPatternGateway.Columns.UpdateTime + " = @" + AllocationPatternGateway.Columns.UpdateTime);
            DateTime updateTime = DateTime.Now;
            queryStringBase.Append(" WHERE ");
            // The trailing semicolon lets both UPDATEs share one command text.
            queryStringBase.Append(AllocationPatternGateway.Columns.Id + " IN({0});");

            subQueryDestination.AppendFormat("SELECT DISTINCT {0} FROM {1}", AllocationDestinationGateway.Columns.AllocationPatternId, AllocationDestinationGateway.TableName);
            subQueryDestination.Append(" WHERE ");
            subQueryDestination.Append(AllocationDestinationGateway.Columns.BuId + " IN({0})");

            subQuerySource.AppendFormat("SELECT DISTINCT {0} FROM {1}", AllocationSourceGateway.Columns.AllocationPatternId, AllocationSourceGateway.TableName);
            subQuerySource.Append(" WHERE ");
            subQuerySource.Append(AllocationSourceGateway.Columns.BuId + " IN({0})");

            // Instead of a parameter list, a subquery fills each IN: the ids of Bu rows with this
            // MgrId and Deletable = 1.
            bsIdSubQuery.AppendFormat("SELECT {0} FROM {1}", BuGateway.Columns.Id, BuGateway.TableName);
            bsIdSubQuery.Append(" WHERE " + BuGateway.Columns.MgrId + " = @" + BuGateway.Columns.MgrId);
            bsIdSubQuery.Append(" AND " + BuGateway.Columns.Deletable + " = 1");

            // The Bu subquery goes into each child subquery, which then goes into the UPDATE
            // template, giving a destination-based and a source-based statement in one text.
            queryString.AppendFormat(queryStringBase.ToString(), string.Format(subQueryDestination.ToString(), bsIdSubQuery.ToString()));
            queryString.AppendLine();
            queryString.AppendFormat(queryStringBase.ToString(), string.Format(subQuerySource.ToString(), bsIdSubQuery.ToString()));

            // @MgrId appears in both statements but is added once, next to the single @UpdateTime
            // parameter.
            cmdParam.Add(DatabaseFactory.CreateParameter("@" + BuGateway.Columns.MgrId, DbType.Int32, mgrId));
            cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationPatternGateway.Columns.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

            // No arguments follow, and no placeholders remain after the two formatting steps, so
            // this yields the text unchanged.
            string commandText = string.Format(queryString.ToString());

            Database db = new Database();
            // One execution covers every Bu of the Mgr, with no chunking.
            db.ExecuteCommand(commandText, cmdParam.ToArray());
        }

        /// <summary>
        /// 部門の部署が配賦先レコードで使用されている場合の配賦先から部署の参照を削除
        /// </summary>
        /// <param name="mgrId">部門ID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefAllBuAllocationDestination(int mgrId)
        {
            // Only positive mgrId values are processed.
            if (mgrId < 1)
            {
                return;
            }

            StringBuilder queryString = null;

            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder bsIdSubQuery = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Same either-or condition as DeleteRefBuAllocationDestination, with both IN lists
            // filled by the Bu subquery instead of parameters.
            queryStringBase.AppendFormat("DELETE FROM {0}", AllocationDestinationGateway.TableName);
            queryStringBase.Append(" WHERE " + AllocationDestinationGateway.Columns.BuId + " IN({0})");
            queryStringBase.Append(" OR (SELECT " + AllocationSourceGateway.Columns.BuId + " FROM " + AllocationSourceGateway.TableName);
            queryStringBase.Append(" WHERE " + AllocationSourceGateway.TableName + "." + AllocationSourceGateway.Columns.Id + " = " + AllocationDestinationGateway.TableName + "." + AllocationDestinationGateway.Columns.AllocationSourceId + ")");
            queryStringBase.Append(" IN({0})");

            bsIdSubQuery.AppendFormat("SELECT {0} FROM {1}", BuGateway.Columns.Id, BuGateway.TableName);
            bsIdSubQuery.Append(" WHERE " + BuGateway.Columns.MgrId + " = @" + BuGateway.Columns.MgrId);
            bsIdSubQuery.Append(" AND " + BuGateway.Columns.Deletable + " = 1");
            
            // @MgrId is referenced in both IN subqueries but added once.
            cmdParam.Add(DatabaseFactory.CreateParameter("@" + BuGateway.Columns.MgrId, DbType.Int32, mgrId));

            queryString = new StringBuilder();
            // One format call fills both {0} with the Bu subquery text.
            queryString.AppendFormat(queryStringBase.ToString(), bsIdSubQuery.ToString());
            Database db = new Database();
            db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
        }

        /// <summary>
        /// 部門の部署が配賦元レコードで使用されている場合の配賦元レコードの削除
        /// </summary>
        /// <param name="mgrId">部門ID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefAllBuAllocationSource(int mgrId)
        {
            // Only positive mgrId values are processed.
            if (mgrId < 1)
            {
                return;
            }

            StringBuilder queryString = null;

            // パラメータ文字列
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder bsIdSubQuery = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Deletes sources whose BuId is among the deletable Bu rows of the given Mgr, in one
            // statement.
            queryStringBase.AppendFormat("DELETE FROM {0}", AllocationSourceGateway.TableName);
            queryStringBase.Append(" WHERE " + AllocationSourceGateway.Columns.BuId + " IN({0})");

            bsIdSubQuery.AppendFormat("SELECT {0} FROM {1}", BuGateway.Columns.Id, BuGateway.TableName);
            bsIdSubQuery.Append(" WHERE " + BuGateway.Columns.MgrId + " = @" + BuGateway.Columns.MgrId);
            bsIdSubQuery.Append(" AND " + BuGateway.Columns.Deletable + " = 1");
            
            cmdParam.Add(DatabaseFactory.CreateParameter("@" + BuGateway.Columns.MgrId, DbType.Int32, mgrId));

            queryString = new StringBuilder();
            // Fills the single {0} with the Bu subquery and runs it once with the @MgrId
            // parameter.
            queryString.AppendFormat(queryStringBase.ToString(), bsIdSubQuery.ToString());
            Database db = new Database();
            db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
        }

        #endregion

        /// <summary>
        /// マスタ項目が削除された場合に項目が元科目、元補助、元諸口科目のいずれかになっている科目IDをnullにする
        /// </summary>
        /// <param name="entryItemType">科目種別</param>
        /// <param name="idList">科目IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateBaseKmkAllocationSource(EntryItemType entryItemType, List<int> idList)
        {
            // 該当データがなかったら処理終了
            if (idList == null || idList.Count == 0)
            {
                // A null or empty list sends nothing.
                return;
            }

            StringBuilder queryString = null;

            // パラメータ文字列
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // クエリ作成
            queryStringBase.AppendFormat("UPDATE {0} SET ", AllocationSourceGateway.TableName);
            // All three Base columns are cleared together, whichever one of them matched.
            queryStringBase.Append(AllocationSourceGateway.Columns.BaseKmkId + " = " + "NULL" + ", ");
            queryStringBase.Append(AllocationSourceGateway.Columns.BaseHojoId + " = " + "NULL" + ", ");
            queryStringBase.Append(AllocationSourceGateway.Columns.BaseShoId + " = " + "NULL");
            queryStringBase.Append(" WHERE");
            // Picks the matched column: Kmk uses BaseKmkId, Cyu uses BaseHojoId, Sho uses
            // BaseShoId. UpdateRefHojoAllocation passes Cyu; Hojo and every other type throw
            // before a query is sent.
            switch (entryItemType)
            {
                case EntryItemType.Kmk:
                    queryStringBase.Append(" " + AllocationSourceGateway.Columns.BaseKmkId + " ");
                    break;
                case EntryItemType.Cyu:
                    queryStringBase.Append(" " + AllocationSourceGateway.Columns.BaseHojoId + " ");
                    break;
                case EntryItemType.Sho:
                    queryStringBase.Append(" " + AllocationSourceGateway.Columns.BaseShoId + " ");
                    break;
                default:
                    throw new TormetoException("想定外のマスター項目が指定されました。");
            }

            // Example: Sho with ids [4, 8] gives the WHERE on the BaseShoId column with IN of two
            // parameters, whose names are built from the destination KmkId column name for every
            // type.
            queryStringBase.Append("IN({0}) ");

            int paramNumber = 0;

            idList.ForEach(kmkId =>
            {
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }

                string paramName = string.Format("@{0}{1}", AllocationDestinationGateway.Columns.KmkId, ++paramNumber);
                inParamStringBase.Append(paramName);
                cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkId));

                // Flushes at 2000 parameters; numbering continues across chunks.
                if (cmdParam.Count >= 2000)
                {
                    queryString = new StringBuilder();
                    queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                    Database db = new Database();
                    db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }
            });

            // Sends the ids left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                // 最後のパラメータ文字列
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                Database db = new Database();
                db.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        #endregion

        #region 特殊な物理削除メソッド

        #region 存在しない配賦情報を削除

        /// <summary>
        /// 存在しない配賦情報を削除する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void DeleteNotExistsEntryPattern()
        {
            // 配賦先を削除
            this.DeleteNotExistsDestination();

            // 配賦先の存在しない配賦元を削除
            this.DeleteNotExistsDestinationSource();

            // 配賦元に存在しないパターンを削除
            this.DeleteNotExistsSourcePattern();
        }

        /// <summary>
        /// 存在しない配賦先を削除する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteNotExistsDestination()
        {
            // 科目がnullの配賦先のうち、同じ配賦元・部門・部署で科目が設定された配賦先が存在しないものを削除
            StringBuilder queryStringBase = new StringBuilder();
            // Example: for source 10, Mgr 1, Bu 2, rows with KmkId null and KmkId 5 keep the null
            // row, because a row with a KmkId exists for that trio; a null row standing alone is
            // deleted. The correlated subquery compares the outer table name with the alias ALD.
            queryStringBase.AppendFormat(
                "DELETE FROM {0} WHERE {0}.{1} IS NULL AND NOT EXISTS" +
                "(SELECT ALD.{2} FROM {0} AS ALD WHERE {0}.{2} = ALD.{2} AND {0}.{3} = ALD.{3} AND {0}.{4} = ALD.{4} AND ALD.{1} IS NOT NULL);",
                AllocationDestinationGateway.TableName,
                AllocationDestinationGateway.Columns.KmkId,
                AllocationDestinationGateway.Columns.AllocationSourceId,
                AllocationDestinationGateway.Columns.MgrId,
                AllocationDestinationGateway.Columns.BuId);

            Database db = new Database();
            // Runs without parameters over the whole destination table;
            // DeleteNotExistsEntryPattern calls it first so the following steps see its result.
            db.ExecuteCommand(queryStringBase.ToString());
        }

        /// <summary>
        /// 配賦先の存在しない配賦元を削除する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteNotExistsDestinationSource()
        {
            // Deletes sources that have no destination rows, but only where their pattern has
            // UseAllocationBasisMode = 0; running after DeleteNotExistsDestination, it also
            // catches sources whose destinations that step removed.
            StringBuilder queryStringBase = new StringBuilder();
            queryStringBase.AppendFormat("DELETE FROM {0}", AllocationSourceGateway.TableName);
            queryStringBase.AppendFormat(" WHERE {0} IN(SELECT ALS.{0} FROM {1} AS ALS", AllocationSourceGateway.Columns.Id, AllocationSourceGateway.TableName);
            // The left join to patterns brings in UseAllocationBasisMode; a source whose pattern
            // row is missing gets NULL there, fails the = 0 test and is kept.
            queryStringBase.AppendFormat(" LEFT OUTER JOIN (SELECT {0}, {1} FROM {2}) AS ALP ON ALS.{3} = ALP.{0}", AllocationPatternGateway.Columns.Id, AllocationPatternGateway.Columns.UseAllocationBasisMode, AllocationPatternGateway.TableName, AllocationSourceGateway.Columns.AllocationPatternId);
            // Distinct source ids taken from the destination table; a NULL after this left join
            // means the source has no destination rows.
            queryStringBase.AppendFormat(" LEFT OUTER JOIN (SELECT DISTINCT {0} FROM {1}) AS ALD ON ALS.{2} = ALD.{0}", AllocationDestinationGateway.Columns.AllocationSourceId, AllocationDestinationGateway.TableName, AllocationSourceGateway.Columns.Id);
            // The aliased columns are written here as literal names, so they must match the column
            // names the gateways supply in the two joins above.
            queryStringBase.Append(" WHERE ALP.UseAllocationBasisMode = 0 AND ALD.AllocationSourceId IS NULL)");

            Database db = new Database();
            // Runs without parameters over the whole source table.
            db.ExecuteCommand(queryStringBase.ToString());
        }

        /// <summary>
        /// 配賦元の存在しない配賦パターンを削除する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteNotExistsSourcePattern()
        {
            // Deletes every pattern with no source rows left; it runs last so patterns emptied by
            // the previous step are removed too, including patterns that never had any sources.
            StringBuilder queryStringBase = new StringBuilder();
            queryStringBase.AppendFormat("DELETE FROM {0}", AllocationPatternGateway.TableName);
            queryStringBase.AppendFormat(" WHERE NOT EXISTS(SELECT {0} FROM {1} WHERE {0} = {2}.{3})", AllocationSourceGateway.Columns.AllocationPatternId, AllocationSourceGateway.TableName, AllocationPatternGateway.TableName, AllocationPatternGateway.Columns.Id);

            Database db = new Database();
            // Runs without parameters over the whole pattern table.
            db.ExecuteCommand(queryStringBase.ToString());
        }

        #endregion

        #endregion
    }
}
