/*
 * Adds a header-and-entry layer over the ExchangePattern table: each pattern owns rows in
 * ExchangePatternEntry, linked by ExchangePatternId, and the wrapper methods keep both tables in
 * step by calling the single-table operations in a fixed order. Reads run Select first, then load
 * entries in blocks of 100 pattern Ids through SelectEntry, which splits IN lists into slices of
 * 2000. Writes insert or update the header first, copy its Id into each entry and bulk-insert the
 * entries with BatchInsertCommand; updates and deletes clear a pattern's entries first. The
 * reference-master methods search for, or detach, uses of an outside master Id in both tables,
 * sending IN lists in chunks of 2000 parameters.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using System.Text;
using System.Data;
using System.Data.Common;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 為替換算パターン のデータアクセスクラス基本クラス
    /// </summary>
    [TORMETO.BaseFramework.ExceptionContext(DAExchangePattern.Info, DAExchangePattern.ErrCode, ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal partial class DAExchangePattern : ContextBoundObject
    {
        #region 定数定義
        /// <summary> エラー情報 </summary>
        internal const string Info = "為替換算パターン";
        /// <summary> エラーコード </summary>
        internal const string ErrCode = "DAEXP";
        #endregion

        #region ユーティリティ
        /// <summary>
        /// エントリーテーブル読み込みのEntryクラスへの値セット
        /// </summary>
        /// <param name="reader">読み込んだデータ</param>
        /// <returns>設定済みEntryクラスインスタンス</returns>
        protected static BEExchangePatternEntry CreateEntryFromReader(IDataReader reader)
        {
            BEExchangePatternEntry entry = new BEExchangePatternEntry();
            // Column order ExchangePatternId, KmkId, HojoId must match the entry gateway's
            // SelectPhrase. Only HojoId goes through FromDBInt; the first two are read with
            // GetInt32 and no null check.
            int column = 0;
            entry.ExchangePatternId = reader.GetInt32(column++);
            entry.KmkId = reader.GetInt32(column++);
            entry.HojoId = TableGateway.FromDBInt(reader, column++);
            return entry;
        }
        /// <summary>
        /// エントリーテーブル検索条件Whereクエリを作成する
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilder</param>
        /// <param name="beCondition">エントリー検索条件</param>
        protected static void AppendWherePhraseForEntry(WhereQueryBuilder whereQuery, BEExchangePatternCondition beCondition)
        {
            // A null condition adds no filter, so the entry select then returns every entry row.
            if (beCondition == null)
            {
                return;
            }
            // Only the Id condition is used, and it is applied to ExchangePatternId, so the
            // condition's Id means the parent pattern's Id here. Code, Name and UpdateTime
            // conditions have no effect on entries.
            WhereQueryBuilderHelper.Append(
                whereQuery
                , beCondition.IdOperator
                , "ExchangePatternId"
                , beCondition.Id
                , beCondition.IdCollection);
        }
        #endregion

        /// <summary>
        /// エントリーテーブルレコードを取得する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">更新ロックあり</param>
        /// <returns>エントリーコレクション</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual List<BEExchangePatternEntry> SelectEntry(BEExchangePatternCondition beCondition, bool withUpdlock)
        {
            List<BEExchangePatternEntry> results = new List<BEExchangePatternEntry>();

            // IN検索の要素数が2000を超えていた場合は分割してSELECTする
            if (beCondition != null && beCondition.IdOperator == WhereQueryOperator.In && beCondition.IdCollection != null)
            {
                // IN検索の要素数が2000を超えていたら分割してSELECTする
                int dataCount = beCondition.IdCollection.Count;

                // Trace for 4500 Ids: passes start at 0, 2000 and 4000 with counts 2000, 2000 and
                // 500. The loop then stops because 3 × 2000 = 6000 is not below 4500. With 2000 or
                // fewer Ids the loop runs once with the whole list; an empty IdCollection runs no
                // pass and returns an empty list.
                int loopCount = 0;

                // 検索条件を複製し、分割した要素を設定して使用する
                BEExchangePatternCondition condition = beCondition.Clone();

                while (loopCount * 2000 < dataCount)
                {
                    int startIndex = loopCount * 2000;

                    int count = 2000;
                    // The final slice is shortened so that GetRange never reads past the end of
                    // the caller's list.
                    if (startIndex + 2000 > dataCount)
                    {
                        count = dataCount - startIndex;
                    }

                    // Only the Id slice changes between passes; every other field of the cloned
                    // condition stays as the caller set it, and the slice is always taken from
                    // beCondition.IdCollection.
                    condition.IdCollection.Clear();
                    condition.IdCollection.AddRange(
                        beCondition.IdCollection.GetRange(startIndex, count)
                    );

                    // Each pass's rows are appended in slice order. SelectEntryCore appends no
                    // ORDER BY of its own, so the combined list is grouped by slice, not sorted
                    // overall.
                    results.AddRange(this.SelectEntryCore(condition, withUpdlock));

                    loopCount++;
                }
            }
            else
            {
                // Without an IN list of Ids, the whole condition, possibly null, goes through in
                // one query with no splitting.
                results = this.SelectEntryCore(beCondition, withUpdlock);
            }

            return results;
        }

        /// <summary>
        /// エントリーテーブルレコードを取得する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">更新ロックあり</param>
        /// <returns>エントリーコレクション</returns>
        private List<BEExchangePatternEntry> SelectEntryCore(BEExchangePatternCondition beCondition, bool withUpdlock)
        {
            List<BEExchangePatternEntry> results = new List<BEExchangePatternEntry>();

            ExchangePatternEntryGateway gateway = new ExchangePatternEntryGateway();
            
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // As in Select, any lock hint from GetLockHintForSqlServer must follow the select
            // phrase directly and come before the WHERE text that AppendWherePhraseForEntry writes
            // into the same builder.
            query.Append(gateway.SelectPhrase);

            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhraseForEntry(whereQuery, beCondition);
            }


            if (withUpdlock)
            {
                // The second lock hint goes after the WHERE clause at the very end of the
                // statement, because no ORDER BY is added here.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // 管理テーブルレコードを作成
            using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // Each row becomes a BEExchangePatternEntry through CreateEntryFromReader, in
                    // the order the reader returns them.
                    results.Add(CreateEntryFromReader(reader));
                }
            }
            // 結果を返す
            return results;
        }

        /// <summary>
        /// エントリーテーブルのレコードを物理的に削除する
        /// </summary>
        /// <param name="id">削除対象の為替換算パターンID</param>
        /// <returns>削除した件数</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual int DeleteEntry(int id)
        {
            ExchangePatternEntryGateway gateway = new ExchangePatternEntryGateway();
            // id is the parent pattern's Id, as DeleteWrapper and UpdateWrapper pass it; the
            // return value is the count the entry gateway reports.
            return gateway.Delete(id);
        }

        /// <summary>
        /// エントリーテーブルの任意のレコードを一括登録する
        /// </summary>
        /// <param name="beInsertList">登録するエントリーテーブルの任意のレコードのリスト</param>
        /// <returns>登録件数</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Insert)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual int BatchInsertEntry(List<TORMETO.Acc.BusinessEntity.BEExchangePatternEntry> beInsertList)
        {
            // Null or empty input returns 0 without touching the database, so the wrappers can
            // call this for patterns that have no entries.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return 0;
            }

            List<BatchCommandData<BEExchangePatternEntry>> batchCommandDataList
                = this.CreateBatchInsertEntryEntityDataList();

            // BatchInsertCommand receives this text as its filter for counting existing database
            // records. It writes the number straight into the text: an entry of pattern 15 gives
            // "ExchangePatternId = 15".
            Func<BEExchangePatternEntry, string> extraConditionForCountDatabaseRecords
                = (BEExchangePatternEntry exchangePatternEntry) => string.Format("ExchangePatternId = {0}"
                    , exchangePatternEntry.ExchangePatternId);

            // The last argument is 0 here, whereas BatchInsert passes a value from DAIdGenerator;
            // the entry column mappings contain no generated Id column.
            BatchInsertCommand<BEExchangePatternEntry> command = new BatchInsertCommand<
                BEExchangePatternEntry>("ExchangePatternEntry", 10
                                        , batchCommandDataList, extraConditionForCountDatabaseRecords, 0);

            // Returns the count the command reports for the whole of beInsertList.
            return command.Execute(beInsertList);
        }

        /// <summary>
        /// バッチ登録用コマンドパラメータを生成
        /// </summary>
        /// <returns>コマンドパラメータ</returns>
        private List<BatchCommandData<BEExchangePatternEntry>> CreateBatchInsertEntryEntityDataList()
        {
            // Three mappings matching the entry table's columns. KmkId is written as it is, while
            // HojoId goes through ToDBInt, mirroring how CreateEntryFromReader reads them; a null
            // size gives no length for these integer parameters.
            return new List<BatchCommandData<BEExchangePatternEntry>>
            {
                new BatchCommandData<BEExchangePatternEntry>("ExchangePatternId"
                                             ,DbType.Int32
                                             ,null
                                             ,exchangePatternEntry =>
                                                 exchangePatternEntry.ExchangePatternId)
                
                ,new BatchCommandData<BEExchangePatternEntry>("KmkId"
                                             ,DbType.Int32
                                             ,null
                                             ,exchangePatternEntry =>
                                                 exchangePatternEntry.KmkId)
                
                ,new BatchCommandData<BEExchangePatternEntry>("HojoId"
                                             ,DbType.Int32
                                             ,null
                                             ,exchangePatternEntry =>
                                                 TableGateway.ToDBInt(exchangePatternEntry.HojoId))
                
            };
        }

        /// <summary>
        /// 為替換算パターンレコードを取得する
        /// ビジネスロジック層から呼び出すためのメソッド
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">更新ロックあり</param>
        /// <returns>為替換算パターンコレクション</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual List<BEExchangePattern> SelectWrapper(BEExchangePatternCondition beCondition, bool withUpdlock)
        {

            // Headers are fetched first with the same lock setting; the entries of each block of
            // headers are then loaded and attached to each header's ExchangePatternEntryList.
            List<BEExchangePattern> results = Select(beCondition, withUpdlock);
            
            List<List<BEExchangePattern>> blockCollection = new List<List<BEExchangePattern>>();
            List<BEExchangePattern> block = new List<BEExchangePattern>();
            // The first block is created up front so every header has a list to go into; when
            // there are no headers, this single empty block is skipped below.
            blockCollection.Add(block);

            results.ForEach(target =>
            {
                // A block is closed at 100 headers. For 250 results the blocks hold 100, 100 and
                // 50, so three entry queries run, each with an IN list of at most 100 Ids, which
                // never reaches the 2000 split in SelectEntry.
                if (block.Count == 100)
                {
                    block = new List<BEExchangePattern>();
                    blockCollection.Add(block);
                }
                block.Add(target);
            });

            blockCollection.ForEach(targetBlock =>
            {
                // Only the initial block can be empty, which happens when Select returned no
                // headers.
                if (targetBlock.Count == 0)
                {
                    return;
                }

                // エントリー情報取得
                BEExchangePatternCondition condition = new BEExchangePatternCondition();
                // A fresh condition carrying only an IN list of this block's header Ids, so
                // SelectEntry filters entries by ExchangePatternId alone.
                condition.IdOperator = WhereQueryOperator.In;
                targetBlock.ForEach(target =>
                {
                    condition.IdCollection.Add(target.Id);
                });
                List<BEExchangePatternEntry> entries = SelectEntry(condition, withUpdlock);  // エントリーを一括で取得する。
                // ToLookup groups the block's entries by parent Id, so each header finds its
                // entries in one lookup rather than by scanning the whole entry list.
                var exchangePatternLookup = entries.ToLookup(target => target.ExchangePatternId);    // パターンID毎のエントリを作成する

                targetBlock.ForEach(target =>
                {
                    // Headers that have no entry rows are left unchanged.
                    if (exchangePatternLookup.Contains(target.Id))
                    {
                        target.ExchangePatternEntryList.AddRange(exchangePatternLookup[target.Id]);
                    }
                });
            });

            // ヘッダーとボディを返却
            return results;
        }

        /// <summary>
        /// 為替換算パターンレコードを取得する
        /// ビジネスロジック層から呼び出すためのメソッド
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>為替換算パターンコレクション</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual List<BEExchangePattern> SelectWrapper(BEExchangePatternCondition beCondition)
        {
            // Delegates to the locking overload with no update lock.
            return this.SelectWrapper(beCondition, false);
        }

        /// <summary>
        /// 為替換算パターンレコードを登録する
        /// ビジネスロジック層から呼び出すためのメソッド
        /// </summary>
        /// <param name="beInsert">登録する為替換算パターンのレコード</param>
        /// <returns>登録した為替換算パターンのレコード</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Insert)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual BEExchangePattern InsertWrapper(BEExchangePattern beInsert)
        {
            // Insert assigns the new header Id first. That Id is then copied into every entry so
            // they refer to the new header, and the entries are bulk-inserted; an empty entry list
            // inserts nothing.
            BEExchangePattern beExchangePattern = this.Insert(beInsert);
            beExchangePattern.ExchangePatternEntryList.ForEach(target => target.ExchangePatternId = beExchangePattern.Id);
            this.BatchInsertEntry(beExchangePattern.ExchangePatternEntryList);

            return beExchangePattern;
        }

        /// <summary>
        /// 為替換算パターンレコードを物理的に削除する
        /// ビジネスロジック層から呼び出すためのメソッド
        /// </summary>
        /// <param name="beDelete">削除対象の為替換算パターン</param>
        /// <returns>削除した件数</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual int DeleteWrapper(BEExchangePattern beDelete)
        {
            // エントリーを削除する。
            this.DeleteEntry(beDelete.Id);

            // Entries are removed before the header. The returned count covers only the header
            // delete, not the entry rows.
            int deletedCount = this.Delete(beDelete);
            
            return deletedCount;
        }

        /// <summary>
        /// 為替換算パターンレコードを更新をする
        /// ビジネスロジック層から呼び出すためのメソッド
        /// </summary>
        /// <param name="beUpdate">更新する為替換算パターンのレコード</param>
        /// <param name="updatedCount">更新した件数</param>
        /// <returns>更新した為替換算パターンのレコード</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual BEExchangePattern UpdateWrapper(BEExchangePattern beUpdate, out int updatedCount)
        {
            // エントリの物理削除
            this.DeleteEntry(beUpdate.Id);

            // The entry set is replaced, not merged: old entries are deleted by pattern Id, the
            // header is updated, and the entity's current entries are inserted again with the
            // header Id. updatedCount covers the header row only, and the entries are reinserted
            // whatever its value.
            BEExchangePattern beExchangePattern = this.Update(beUpdate, out updatedCount);
            beExchangePattern.ExchangePatternEntryList.ForEach(beExchangePatternEntry => beExchangePatternEntry.ExchangePatternId = beExchangePattern.Id);

            this.BatchInsertEntry(beExchangePattern.ExchangePatternEntryList);
            
            return beExchangePattern;
        }
        /// <summary>
        /// 為替換算パターンレコードを登録する
        /// ビジネスロジック層から呼び出すためのメソッド
        /// </summary>
        /// <param name="beInsertList">登録する為替換算パターンのレコードリスト</param>
        /// <returns>登録した為替換算パターンのレコード</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Insert)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual List<BEExchangePattern> BatchInsertWrapper(List<BEExchangePattern> beInsertList)
        {
            // Works on the caller's list itself. The loop below reads pattern.Id after BatchInsert
            // returns, so each entry takes whatever Id its header holds at that point.
            List<BEExchangePattern> beExchangePatternList = beInsertList;
            List<BEExchangePatternEntry> targetEntryList = new List<BEExchangePatternEntry>();

            this.BatchInsert(beExchangePatternList);

            beExchangePatternList.ForEach(pattern =>
            {
                // エントリを作成する。
                pattern.ExchangePatternEntryList.ForEach(entry => entry.ExchangePatternId = pattern.Id);
                // Entries of all patterns are gathered into one list, so a single BatchInsertEntry
                // call inserts them all.
                targetEntryList.AddRange(pattern.ExchangePatternEntryList);
            });

            // エントリを一括登録する。
            this.BatchInsertEntry(targetEntryList);

            // The same list instance the caller passed in is returned.
            return beExchangePatternList;
        }
        /// <summary>
        /// Where文を作る
        /// </summary>
        /// <param name="whereQuery">WhereQuery</param>
        /// <param name="beCondition">検索条件</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEExchangePatternCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }
            // Each helper adds a filter according to its operator and value or collection. Code
            // and Name go through the string helper with sizes 4 and 40, the same sizes as the
            // batch mappings, and Code passes an extra false flag that Name leaves at its default.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator
                                           , "Id", beCondition.Id
                                           , beCondition.IdCollection);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator
                                                 , "Code", beCondition.Code
                                                 , beCondition.CodeCollection, 4, false);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator
                                                 , "Name", beCondition.Name
                                                 , beCondition.NameCollection, 40);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.UpdateTimeOperator
                                           , "UpdateTime", beCondition.UpdateTime);
        }
        /// <summary>
        /// 為替換算パターンを一括登録する
        /// </summary>
        /// <param name="beInsertList">登録する為替換算パターン</param>
        /// <returns>登録した為替換算パターンの一覧</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Insert)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual List<BEExchangePattern> BatchInsert(List<BEExchangePattern> beInsertList)
        {
            // 空のリストの場合は処理をしない
            if (beInsertList == null || beInsertList.Count == 0)
            {
                // A new empty list is returned instead of the input, so a null input never comes
                // back as null.
                return new List<BEExchangePattern>();
            }

            List<BatchCommandData<BEExchangePattern>> batchCommandDataList =
                    this.CreateBatchInsertEntityDataList();

            // Only headers whose Id is 0 are counted: 5 headers of which 2 already carry Ids
            // request 3 Ids. The value from DAIdGenerator goes to BatchInsertCommand as its last
            // argument.
            int idCount = beInsertList.Count(beInsert => beInsert.Id == 0);
            int id = new DAIdGenerator().New("ExchangePattern"
                                             , idCount);

            // Unlike BatchInsertEntry, no count filter is given here (null).
            BatchInsertCommand<BEExchangePattern> command =
                    new BatchInsertCommand<BEExchangePattern>("ExchangePattern", 10
                                                            , batchCommandDataList
                                                            , null, id);

            command.Execute(beInsertList);

            // The same list instance is returned.
            return beInsertList;

        }
        
        /// <summary>
        /// バッチ登録用コマンドパラメータを生成
        /// </summary>
        /// <returns>コマンドパラメータ</returns>
        private List<BatchCommandData<BEExchangePattern>> CreateBatchInsertEntityDataList()
        {
            // Eleven mappings in the same column order as Insert's gateway call. Sizes 4, 40 and 5
            // bound the Code, Name and Kana parameters, and the optional fields pass through
            // ToDBInt or ToDBDateTime.
            List<BatchCommandData<BEExchangePattern>> batchCommandDataList = new List<BatchCommandData<BEExchangePattern>>();
        
            batchCommandDataList.Add(new BatchCommandData<BEExchangePattern>("Id"
                                                            , DbType.Int32
                                                            , null
                                                            , beInsert => beInsert.Id));
            batchCommandDataList.Add(new BatchCommandData<BEExchangePattern>("Code"
                                                            , DbType.StringFixedLength
                                                            , 4
                                                            , beInsert => beInsert.Code));
            batchCommandDataList.Add(new BatchCommandData<BEExchangePattern>("Name"
                                                            , DbType.String
                                                            , 40
                                                            , beInsert => beInsert.Name));    
            batchCommandDataList.Add(new BatchCommandData<BEExchangePattern>("Kana"
                                                            , DbType.String
                                                            , 5
                                                            , beInsert => beInsert.Kana));
            batchCommandDataList.Add(new BatchCommandData<BEExchangePattern>("DrKmkId"
                                                            , DbType.Int32
                                                            , null
                                                            , beInsert => TableGateway.ToDBInt(beInsert.DrKmkId)));
            batchCommandDataList.Add(new BatchCommandData<BEExchangePattern>("DrHojoId"
                                                            , DbType.Int32
                                                            , null
                                                            , beInsert => TableGateway.ToDBInt(beInsert.DrHojoId)));
            batchCommandDataList.Add(new BatchCommandData<BEExchangePattern>("CrKmkId"
                                                            , DbType.Int32
                                                            , null
                                                            , beInsert => TableGateway.ToDBInt(beInsert.CrKmkId)));
            batchCommandDataList.Add(new BatchCommandData<BEExchangePattern>("CrHojoId"
                                                            , DbType.Int32
                                                            , null
                                                            , beInsert => TableGateway.ToDBInt(beInsert.CrHojoId)));
            batchCommandDataList.Add(new BatchCommandData<BEExchangePattern>("BuOrderType"
                                                            , DbType.Int16
                                                            , null
                                                            , beInsert => (short)beInsert.BuOrderType));
            batchCommandDataList.Add(new BatchCommandData<BEExchangePattern>("BuId"
                                                            , DbType.Int32
                                                            , null
                                                            , beInsert => TableGateway.ToDBInt(beInsert.BuId)));
            batchCommandDataList.Add(new BatchCommandData<BEExchangePattern>("UpdateTime"
                                                            , DbType.DateTime
                                                            , null
                                                            , beInsert => TableGateway.ToDBDateTime(beInsert.UpdateTime)));
            return batchCommandDataList;
        }

        /// <summary>
        /// 為替換算パターンが対象のマスタを参照しているか取得する
        /// </summary>
        /// <param name="entryItemType">エントリ項目区分</param>
        /// <param name="masterId">マスタID</param>
        /// <returns>true：存在する false:存在しない</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual bool SelectContainMaster(EntryItemType entryItemType,int masterId)
        {
            ExchangePatternGateway gateway = new ExchangePatternGateway();
            
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder where = new WhereQueryBuilder(sql);

            sql.AppendFormat("SELECT COUNT(*) FROM {0}", gateway.TableName);
            // Kmk and Hojo check both the Dr and Cr columns, using two parameters that hold the
            // same masterId; Bu checks BuId only. Any other type throws before a query runs.
            switch (entryItemType)
            {
                case EntryItemType.Kmk:
                    sql.Append(" WHERE (DrKmkId = @DrKmkId) OR (CrKmkId = @CrKmkId)");
                    where.Parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, masterId));
                    where.Parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, masterId));
                    break;
                case EntryItemType.Hojo:

                    sql.Append(" WHERE (DrHojoId = @DrHojoId) OR (CrHojoId = @CrHojoId)");
                    where.Parameters.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, masterId));
                    where.Parameters.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, masterId));
                    break;
                case EntryItemType.Bu:

                    sql.Append(" WHERE BuId = @BuId");
                    where.Parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, masterId));
                    break;
                default:
                    throw new TormetoArgumentException("entryItemType に不正な値が指定されています。");
            }
            // A header match returns true at once. Bu has no column in the entry table, so for Bu
            // the header result is final.
            bool result = (int)gateway.ExecuteScalar(sql, where.Parameters) > 0;

            if (result || entryItemType == EntryItemType.Bu)
            {
                return result;
            }
            else
            {
                // Otherwise the entry table is counted by KmkId or HojoId. The switch below has no
                // default because only Kmk and Hojo can reach this branch.
                ExchangePatternEntryGateway entryGateway = new ExchangePatternEntryGateway();
                StringBuilder entrySql = new StringBuilder();
                WhereQueryBuilder entryWhere = new WhereQueryBuilder(entrySql);

                entrySql.AppendFormat("SELECT COUNT(*) FROM {0}", entryGateway.TableName);
                switch (entryItemType)
                {
                    case EntryItemType.Kmk:
                        entrySql.Append(" WHERE KmkId = @KmkId");
                        entryWhere.Parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, masterId));
                        break;
                    case EntryItemType.Hojo:
                        entrySql.Append(" WHERE HojoId = @HojoId");
                        entryWhere.Parameters.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, masterId));
                        break;
                }
                // True when at least one entry row refers to masterId.
                return (int)entryGateway.ExecuteScalar(entrySql, entryWhere.Parameters) > 0;
            }
        }


        /// <summary>
        /// 為替換算パターンのうち、マスタを参照している箇所を削除・初期化する
        /// </summary>
        /// <param name="entryItemType">一括更新項目タイプ</param>
        /// <param name="idList">対象のマスタIDリスト</param>
        /// <param name="denial">true：指定ID以外を対象にする</param>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual void UpdateRefMasterExchangePattern(EntryItemType entryItemType, List<int> idList, bool denial)
        {
            // For Kmk and Hojo, entry rows that use any listed Id are deleted and the header
            // columns that refer to them are set to NULL; denial has no effect for these. Bu uses
            // only idList[0], with denial choosing between clearing BuId where it equals that Id
            // and where it differs.
            switch (entryItemType)
            {
                case EntryItemType.Kmk:
                // Entries are deleted before the header update; the two steps act on different
                // tables and share only idList.
                case EntryItemType.Hojo:
                    // レコードの削除
                    this.DeleteRefMasterExchangePatternEntry(entryItemType, idList);
                    // 為替換算パターンのヘッダの更新
                    this.UpdateRefMasterExchangePatternHeader(entryItemType, idList);
                    break;
                case EntryItemType.Bu:
                    // 為替換算パターンのヘッダ部門IDを初期化
                    this.UpdateBuExchangePatternHeader(idList[0], denial);
                    break;
                default:
                    throw new TormetoArgumentException("entryItemType に不正な値が指定されています。");
            }
        }

        /// <summary>
        /// 参照しているマスタを対象に
        /// 為替換算パターンのエントリーを削除する
        /// </summary>
        /// <param name="entryItemType">一括更新項目タイプ</param>
        /// <param name="idList">対象のマスタIDリスト</param>
        private void DeleteRefMasterExchangePatternEntry(EntryItemType entryItemType, List<int> idList)
        {
            // Null or empty idList returns without a query.
            if (idList == null || idList.Count == 0)
            {
                return;
            }

            ExchangePatternEntryGateway gateway = new ExchangePatternEntryGateway();

            StringBuilder queryString = null;
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            string paramNameBase = null;
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // queryStringBase keeps a {0} slot for the IN list, which AppendFormat fills with each
            // chunk's parameter names.
            queryStringBase.AppendFormat("DELETE FROM {0}", gateway.TableName);
            switch (entryItemType)
            {
                case EntryItemType.Kmk:
                    queryStringBase.Append(" WHERE KmkId IN({0})");
                    paramNameBase = "@KmkId{0}";
                    break;
                case EntryItemType.Hojo:
                    queryStringBase.Append(" WHERE HojoId IN({0})");
                    paramNameBase = "@HojoId{0}";
                    break;
                default:
                    throw new TormetoArgumentException("entryItemType に不正な値が指定されています。");
            }

            // Parameter numbers start at 1 and are not restarted per chunk: 4500 Ids give @KmkId1
            // to @KmkId2000 in the first statement, @KmkId2001 to @KmkId4000 in the second and
            // @KmkId4001 to @KmkId4500 in the last.
            int paramNumber = 0;

            idList.ForEach(delegate(int id)
            {
                paramNumber++;
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }

                string paramName = string.Format(paramNameBase, paramNumber);
                inParamStringBase.Append(paramName);
                cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, id));

                // At 2000 parameters the statement is sent, and the IN text and the parameter list
                // start over for the next chunk.
                if (cmdParam.Count >= 2000)
                {
                    queryString = new StringBuilder();
                    queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());

                    gateway.ExecuteCommand(queryString, cmdParam);
                    
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }

            });

            // Sends the remainder. When the list length is an exact multiple of 2000, nothing is
            // left and no extra statement runs.
            if (inParamStringBase.Length > 0)
            {
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());

                gateway.ExecuteCommand(queryString, cmdParam);
            }
        }
        /// <summary>
        /// 参照しているマスタを対象に
        /// 為替換算パターンのヘッダを更新する
        /// </summary>
        /// <param name="entryItemType">一括更新項目タイプ</param>
        /// <param name="idList">対象のマスタIDリスト</param>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual void UpdateRefMasterExchangePatternHeader(EntryItemType entryItemType, List<int> idList)
        {
            // Null or empty idList returns without a query.
            if (idList == null || idList.Count == 0)
            {
                return;
            }

            ExchangePatternGateway gateway = new ExchangePatternGateway();
            
            StringBuilder queryString = null;
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            string paramNameBase = null;
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
            // One timestamp is taken before the loop, so every chunk writes the same UpdateTime.
            DateTime updateTime = DateTime.Now;

            switch (entryItemType)
            {
                case EntryItemType.Kmk:

                    // For Kmk, both the Kmk and Hojo columns of one side are cleared, but only on
                    // rows whose Kmk column on that side is in the list. The Dr and Cr sides are
                    // two statements in one command text, and both use the same {0} list.
                    queryStringBase.AppendFormat("UPDATE {0} SET DrKmkId = NULL, DrHojoId = NULL, UpdateTime = @UpdateTime", "ExchangePattern");
                    queryStringBase.Append(" WHERE DrKmkId IN({0});");

                    queryStringBase.AppendFormat(" UPDATE {0} SET CrKmkId = NULL, CrHojoId = NULL, UpdateTime = @UpdateTime", "ExchangePattern");
                    queryStringBase.Append(" WHERE CrKmkId IN({0});");

                    paramNameBase = "@KmkId{0}";

                    break;
                case EntryItemType.Hojo:
            
                    // For Hojo, only the Hojo column of each side is cleared; the Kmk columns keep
                    // their values.
                    queryStringBase.AppendFormat("UPDATE {0} SET DrHojoId = NULL, UpdateTime = @UpdateTime", "ExchangePattern");
                    queryStringBase.Append(" WHERE DrHojoId IN({0});");

                    queryStringBase.AppendFormat(" UPDATE {0} SET CrHojoId = NULL, UpdateTime = @UpdateTime", "ExchangePattern");
                    queryStringBase.Append(" WHERE CrHojoId IN({0});");

                    paramNameBase = "@HojoId{0}";

                    break;
                default:
                    throw new TormetoArgumentException("entryItemType に不正な値が指定されています。");
            }

            int paramNumber = 0;

            idList.ForEach(delegate(int id)
            {
                paramNumber++;
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }

                string paramName = string.Format(paramNameBase, paramNumber);
                inParamStringBase.Append(paramName);
                cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, id));

                // @UpdateTime is added after the chunk reaches 2000 Ids, so each full command
                // carries 2001 parameters. The IN slot appears twice in the text, but each Id
                // parameter is created only once.
                if (cmdParam.Count >= 2000)
                {
                    queryString = new StringBuilder();
                    queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());

                    // 更新時間指定
                    cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));                                

                    gateway.ExecuteCommand(queryString, cmdParam);
                    
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }

            });

            // The remainder check looks at cmdParam rather than the IN text; both are reset
            // together, so they agree.
            if (cmdParam.Count > 0)
            {
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());

                // 更新時間指定
                cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

                gateway.ExecuteCommand(queryString, cmdParam);
            }
        }
        /// <summary>
        /// 為替換算パターンの部門IDを初期化する
        /// </summary>
        /// <param name="buId">部門ID</param>
        /// <param name="denial">true：指定部門以外を対象にする</param>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual void UpdateBuExchangePatternHeader(int buId,bool denial)
        {
            ExchangePatternGateway gateway = new ExchangePatternGateway();

            StringBuilder queryString = new StringBuilder();

            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
            // UpdateTime is taken from the local clock at the moment of the call and applies to
            // every row this statement changes.
            cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));
            queryString.AppendFormat("UPDATE {0} SET BuId = NULL, UpdateTime = @UpdateTime", "ExchangePattern");

            cmdParam.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            // With denial true, BuId is cleared on every row whose BuId differs from buId. Rows
            // whose BuId is already NULL match neither comparison in SQL, so they are left as they
            // are.
            if (denial)
            {
                queryString.Append(" WHERE BuId <> @BuId");
            }
            else
            {
                queryString.Append(" WHERE BuId = @BuId");
            }

            gateway.ExecuteCommand(queryString, cmdParam);
        }
    }
}
