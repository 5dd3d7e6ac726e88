/*
 * Reads, batch-inserts, batch-updates and deletes rows of the TsConnectionItem header table and of
 * TsConnectionItemEntry, whose rows link a header Id to a KmkId. A read runs Select for headers,
 * then MergeEntry, which fetches their entries in blocks of 100 header Ids and attaches them to
 * each header's TsConnectionItemEntryList. A write handles headers first: BatchInsertWrapper
 * inserts headers with new Ids and copies each Id into that header's entries before inserting
 * them, and BatchUpdateWrapper stamps UpdateTime and then replaces entries by deleting and
 * reinserting them. Deletes and KmkId-driven updates build IN lists of numbered parameters and run
 * in chunks of 2000. The class attributes put every call under the framework's session, logging
 * and exception contexts, and each public method declares its own transaction mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 型　　　：DATsConnectionItem<para />
    /// 機能概要：達人シリーズ連動項目テーブルのデータアクセス<para />
    /// 備考　　：Entryへのバッチ処理サポートを行っている為、汎用Gatewayの使用は非推奨<para />
    /// 作成日　：平成23年5月11日<para />
    /// </summary>
    [TORMETO.BaseFramework.SessionContext(SessionMode.FullAuto)]
    [TORMETO.BaseFramework.LoggingContext]
    [TORMETO.BaseFramework.ExceptionContext(DATsConnectionItem.Info, DATsConnectionItem.ErrCode, TORMETO.BaseFramework.ServerLayerType.DataAccess)]
    internal class DATsConnectionItem : System.ContextBoundObject
    {
        /// <summary>
        /// 例外情報
        /// </summary>
        internal const string Info = "達人シリーズ連動項目";

        /// <summary>
        /// エラーコード
        /// </summary>
        internal const string ErrCode = "DATCI";

        #region 連動項目エントリー用メソッド

        /// <summary>
        /// Entryへのバッチ処理投入件数の上限値<para />
        /// ADO.NET及びOLEDBがサポートしているバッチ件数が最大500件の為<para />
        /// それを超える点数の投入指示がきた場合は、<para />
        /// 処理し易いように500件づつに分解する。
        /// </summary>
        const int BatchInsertEntryMaxCount = 500;

        /// <summary>
        /// Headerへのバッチ処理のブロック件数<para />
        /// 処理できるように300件づつのブロックに分解する。
        /// </summary>
        const int BatchInsertBlockCount = 300;

        /// <summary>
        /// DataReaderからBETsConnectionItemEntryを生成するメソッド。<para />
        /// 本来はアクセスレイヤー内のItem毎に生成すべきだが、<para />
        /// 処理が長いので都度生成するとコード効率化に影響が出るため、<para />
        /// 共有的にし両方からよべるようにします。
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static BETsConnectionItemEntry CreateEntryFormReader(IDataReader reader)
        {
            // Columns are read by position, so the select phrase of the entry gateway must return
            // TsConnectionItemId at ordinal 0 and KmkId at ordinal 1; any other column order would
            // swap or mistype the values.
            BETsConnectionItemEntry beEntity = new BETsConnectionItemEntry();
            int index = 0;

            beEntity.TsConnectionItemId = reader.GetInt32(index++);
            beEntity.KmkId = reader.GetInt32(index++);

            return beEntity;
        }

        /// <summary>
        /// Entry検索用の条件に変換するメソッド。<para />
        /// 本来はアクセスレイヤー内のItem毎に生成すべきだが、<para />
        /// 処理が長いので都度生成するとコード効率化に影響が出るため、<para />
        /// 共有的にし両方からよびだせるようにします。
        /// </summary>
        /// <param name="whereQuery"></param>
        /// <param name="beCondition"></param>
        private static void AppendWherePhraseForEntry(WhereQueryBuilder whereQuery, BETsConnectionItemCondition beCondition)
        {
            // 汎用的な条件抽出処理を呼び出す
            if (beCondition != null)
            {
                // Filters on TsConnectionItemId, the header key, not on a column of the entry's
                // own, so one condition object holding header Ids selects all entries of those
                // headers; MergeEntry relies on this with IdOperator set to In.
                WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "TsConnectionItemId",
                                                    beCondition.Id, beCondition.IdCollection);
            }
        }

        /// <summary>
        /// 行ロックを選択可能な、連動項目エントリー検索
        /// 備考　　：親からは検索をかけない設計の為、単独公開
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Get)]
        public virtual List<BETsConnectionItemEntry> SelectEntry(BETsConnectionItemCondition beCondition, bool withUpdlock)
        {
            List<BETsConnectionItemEntry> returnList = new List<BETsConnectionItemEntry>();

            // The where builder wraps queryText, so AppendWherePhraseForEntry writes its clause
            // straight into this same text and collects the values into whereQuery.Parameters,
            // which are passed to ExecuteReader below.
            TsConnectionItemEntryGateway gateway = new TsConnectionItemEntryGateway();

            StringBuilder queryText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryText);

            queryText.Append(
                gateway.SelectPhrase);

            // SQL ServerのWITH(UPDLOCK)、NOWAIT付き
            if (withUpdlock)
            {
                // The SQL Server table hint is added directly after the select phrase, before any
                // WHERE, because a table hint has to follow the table name; no space is inserted
                // before it here.
                queryText.AppendFormat("{0}",
                    DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // A null condition adds no WHERE clause, so every entry row is returned.
            if (beCondition != null)
            {
                AppendWherePhraseForEntry(whereQuery, beCondition);
            }

            // Postgree SqlのFOR UPDATE、NOWAIT付き
            if (withUpdlock)
            {
                // The PostgreSQL FOR UPDATE hint is appended last, after the WHERE clause, because
                // that is where PostgreSQL expects a locking clause; both hint calls run whenever
                // withUpdlock is true.
                queryText.AppendFormat("{0}",
                    DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The reader is disposed by the using block even if building an entity throws partway
            // through the rows.
            using (IDataReader reader = gateway.ExecuteReader(queryText, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // リーダーから取得した値をもとにデータオブジェクトを生成し、戻り値としてセット
                    returnList.Add(CreateEntryFormReader(reader));
                }
            }

            return returnList;
        }

        /// <summary>
        /// 検索（連動項目エントリー）
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Get)]
        public virtual List<BETsConnectionItemEntry> SelectEntry(BETsConnectionItemCondition beCondition)
        {
            // Plain read without any row lock.
            return SelectEntry(beCondition, false);
        }

        /// <summary>
        /// 一括登録（連動項目エントリー）
        /// </summary>
        /// <param name="beInsertList"></param>
        /// <returns></returns>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Create)]
        public virtual int BatchInsertEntry(List<BETsConnectionItemEntry> beInsertList)
        {
            // A null or empty list returns 0 without opening a command, so callers can pass an
            // entity's entry list even when it has no entries.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return 0;
            }

            // Each BatchCommandData binds one column name and DbType to a getter on the entity;
            // the null is passed where BatchInsertWrapper passes a size (40 for Name), and Int32
            // columns need none.
            List<BatchCommandData<BETsConnectionItemEntry>> bindParamList =
                        new List<BatchCommandData<BETsConnectionItemEntry>>
                        {
                            new BatchCommandData<BETsConnectionItemEntry>(
                                                 "TsConnectionItemId", DbType.Int32, 
                                                 null, tsConnectionItemEntry => tsConnectionItemEntry.TsConnectionItemId),
                                                 
                            new BatchCommandData<BETsConnectionItemEntry>(
                                                 "KmkId", DbType.Int32, 
                                                 null, tsConnectionItemEntry => tsConnectionItemEntry.KmkId)
                        };

            // Rows go into TsConnectionItemEntry in blocks of at most 500
            // (BatchInsertEntryMaxCount) with BehaviorEachBlock.Transaction; for example, 1,200
            // entries become blocks of 500, 500 and 200.
            BatchInsertCommand<BETsConnectionItemEntry> command = 
                new BatchInsertCommand<BETsConnectionItemEntry>(
                                              "TsConnectionItemEntry",
                                              BatchInsertEntryMaxCount, bindParamList, null, BehaviorEachBlock.Transaction);

            // The return value is whatever count the batch command reports for the whole list.
            return command.Execute(beInsertList);
        }

        /// <summary>
        /// 一括削除（連動項目エントリー）
        /// </summary>
        /// <param name="tsConnectionIdList"></param>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Delete)]
        public virtual void BatchDeleteEntry(List<int> tsConnectionIdList)
        {
            // The finished command looks like DELETE FROM TsConnectionItemEntry WHERE
            // TsConnectionItemId IN(@TsConnectionItemId1, @TsConnectionItemId2), with the {0}
            // filled in by CreateConnectedQuery for each chunk.
            StringBuilder baseQuery = new StringBuilder();
            baseQuery.AppendFormat("DELETE FROM {0} ", "TsConnectionItemEntry");
            baseQuery.Append("WHERE TsConnectionItemId IN({0})");

            StringBuilder inValueQuery = new StringBuilder();
            List<System.Data.IDbDataParameter> paramList = new List<System.Data.IDbDataParameter>();

            // An empty list never enters the loop and runs no command; a null list throws
            // NullReferenceException on Count.
            for (int index = 0; index < tsConnectionIdList.Count; index++)
            {
                // Parameter names are numbered by position in the whole list, not within the
                // chunk, so the second chunk starts at @TsConnectionItemId2001; names therefore
                // stay unique across chunks.
                string paramName = string.Format("@TsConnectionItemId{0}", index + 1);
                SetInParameter(inValueQuery, paramName);
                paramList.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, tsConnectionIdList[index]));

                // Because && binds tighter than ||, a command runs when the chunk reaches 2000
                // parameters or at the last element; for 4,500 Ids that gives three DELETE
                // commands with 2000, 2000 and 500 parameters, which keeps each below SQL Server's
                // limit of 2100 parameters.
                if (paramList.Count >= 2000 || index == tsConnectionIdList.Count - 1 && paramList.Count > 0)
                {
                    Database db = new Database();
                    // ToArray copies the parameters before paramList is cleared on the next line,
                    // so clearing does not empty the array already passed to this command.
                    db.ExecuteCommand(CreateConnectedQuery(baseQuery, inValueQuery), paramList.ToArray());
                    // Both the IN text and the parameter list restart empty so the next chunk
                    // builds its own IN clause.
                    inValueQuery = new StringBuilder();
                    paramList.Clear();
                }
            }
        }

        #endregion


        #region 連動項目(Header)用メソッド


        /// <summary>
        /// DataReaderからBETsConnectionItemを生成するメソッド
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        protected static BETsConnectionItem CreateFromReader(IDataReader reader)
        {
            // Ordinals 0 to 4 must be Id, Name, TsPaperType, OrderNumber and UpdateTime in the
            // gateway's select phrase; TsPaperType is read as a 16-bit integer and cast to the
            // enum, matching the Int16 binding used when inserting.
            BETsConnectionItem beTsConnectionItem = new BETsConnectionItem();
            int index = 0;

            beTsConnectionItem.Id = reader.GetInt32(index++);
            beTsConnectionItem.Name = TableGateway.FromDBString(reader, index++);
            beTsConnectionItem.TsPaperType = (TsPaperType)reader.GetInt16(index++);
            beTsConnectionItem.OrderNumber = reader.GetInt32(index++);
            beTsConnectionItem.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

            return beTsConnectionItem;
        }

        /// <summary>
        /// 検索条件に変換するメソッド
        /// </summary>
        /// <param name="whereQuery"></param>
        /// <param name="beCondition"></param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BETsConnectionItemCondition beCondition)
        {
            // 汎用的な条件抽出処理を呼び出す
            if (beCondition != null)
            {
                // Unlike AppendWherePhraseForEntry, the same condition fields filter on the
                // header's own Id column.
                WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id",
                                                    beCondition.Id, beCondition.IdCollection);
            }
        }

        /// <summary>
        /// 行ロックを選択可能な、達人シリーズ連動項目検索
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Get)]
        public virtual List<BETsConnectionItem> Select(BETsConnectionItemCondition beCondition, bool withUpdlock)
        {
            List<BETsConnectionItem> returnList = new List<BETsConnectionItem>();

            TsConnectionItemGateway gateway = new TsConnectionItemGateway();

            StringBuilder queryText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryText);

            queryText.Append(
                gateway.SelectPhrase);

            // SQL ServerのWITH(UPDLOCK)、NOWAIT付き
            if (withUpdlock)
            {
                // Same hint placement as SelectEntry, directly after the select phrase, but with a
                // leading space.
                queryText.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
                AppendWherePhrase(whereQuery, beCondition);

            List<string> orders = new List<string>();
            // A null condition sorts as OrderItem; a condition with any other OrderBy value
            // matches no case, leaves orders empty and produces no ORDER BY clause.
            switch ((beCondition != null) ? beCondition.OrderBy : BETsConnectionItemCondition.OrderByType.OrderItem)
            {
                case BETsConnectionItemCondition.OrderByType.OrderItem:
                    // OrderItem sorts by TsPaperType first and then by OrderNumber.
                    orders.AddRange(new string[] { "TsPaperType", "OrderNumber" });
                    break;
            }

            if (orders.Count > 0)
            {
                // The sort is ascending unless a condition is given with OrderByDirection false;
                // for example, a condition with OrderByDirection false produces ORDER BY over
                // TsPaperType and OrderNumber, each formatted with asc false.
                bool asc = (beCondition != null && !beCondition.OrderByDirection) ? false : true;
                StringBuilder temp = new StringBuilder();

                temp.Append(" ORDER BY ");
                // GetOrderbyColumn formats each column with the one direction, so both sort keys
                // always run in the same direction.
                temp.Append(string.Join(", ", orders.ConvertAll(new System.Converter<string, string>(s => DatabaseFactory.GetOrderbyColumn(s, asc))).ToArray()));

                queryText.Append(temp.ToString());
            }

            // Postgree SqlのFOR UPDATE、NOWAIT付き
            if (withUpdlock)
            {
                // FOR UPDATE goes after ORDER BY, as the last clause of the statement.
                queryText.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gateway.ExecuteReader(queryText, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // リーダーから取得した値をもとにデータオブジェクトを生成し、戻り値としてセット
                    returnList.Add(CreateFromReader(reader));
                }
            }

            return returnList;
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Get)]
        public virtual List<BETsConnectionItem> Select(BETsConnectionItemCondition beCondition)
        {
            // Plain read without any row lock.
            return Select(beCondition, false);
        }

        /// <summary>
        /// 一括登録（連動項目テーブル）<para/>
        /// リストをすべて挿入するか、順序よりロールバックする挿入するかを選択する。<para />
        /// ※<paramref name="beInsertList"/>のコレクション要素のID番号は割り振る。<para />
        /// 　（戻り値が0件でない場合は、beInsertListのIDは、最大値入っている）<para />
        /// ※<paramref name="beInsertList"/>のItemの、UpdateTimeの扱いは、システム日時
        /// </summary>
        /// <param name="beInsertList"></param>
        /// <returns></returns>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Create)]
        public virtual List<BETsConnectionItem> BatchInsertWrapper(List<BETsConnectionItem> beInsertList)
        {
            // A null or empty list returns a new empty list, not the argument, so callers always
            // get a non-null list.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BETsConnectionItem>();
            }

            // Id is bound here like the other columns; SetAllNewId on the command below makes the
            // command assign new Ids, as the summary above states.
            List<BatchCommandData<BETsConnectionItem>> bindParamList = new List<BatchCommandData<BETsConnectionItem>>
            {
                new BatchCommandData<BETsConnectionItem>("Id", DbType.Int32,                              null, tsConnectionItem => tsConnectionItem.Id),
                new BatchCommandData<BETsConnectionItem>("Name", DbType.String,                     40, tsConnectionItem => tsConnectionItem.Name),
                new BatchCommandData<BETsConnectionItem>("TsPaperType", DbType.Int16,                     null, tsConnectionItem => (short)tsConnectionItem.TsPaperType),
                new BatchCommandData<BETsConnectionItem>("OrderNumber", DbType.Int32,                              null, tsConnectionItem => tsConnectionItem.OrderNumber),
                new BatchCommandData<BETsConnectionItem>("UpdateTime", DbType.DateTime,                              null, tsConnectionItem => TableGateway.ToDBDateTime(tsConnectionItem.UpdateTime))
            };

            // Headers are inserted in blocks of 300 (BatchInsertBlockCount) with
            // BehaviorEachBlock.OneByOne, unlike the entry insert, which uses Transaction.
            BatchInsertCommand<BETsConnectionItem> header = new BatchInsertCommand<BETsConnectionItem>(
                                                            "TsConnectionItem",
                                                            BatchInsertBlockCount, bindParamList, 
                                                            null, BehaviorEachBlock.OneByOne)
            {
                SetAllNewId = true
            };
            // This must run before the entry loop below, because the entries take their
            // TsConnectionItemId from entity.Id, which the header insert assigns.
            header.Execute(beInsertList);

            List<BETsConnectionItemEntry> insertEntryList = new List<BETsConnectionItemEntry>();
            beInsertList.ForEach(
                entity =>
                {
                    // Every entry is stamped with its header's new Id; each entity needs a
                    // non-null TsConnectionItemEntryList here or ForEach throws.
                    entity.TsConnectionItemEntryList.ForEach(
                        entry => entry.TsConnectionItemId = entity.Id);

                    insertEntryList.AddRange(entity.TsConnectionItemEntryList);
                }
            );

            // All entries of all headers go into one call, which splits them into blocks of 500;
            // if no header has entries the call returns 0 and inserts nothing.
            BatchInsertEntry(insertEntryList);

            // Returns the same list instance, now carrying the assigned Ids in headers and
            // entries.
            return beInsertList;
        }

        /// <summary>
        /// 一括更新（連動項目）<para />
        /// リストをすべて変更するか、順序よりロールバックするかを選択する。<para />
        /// ※ビジネスキーの更新は、定義で禁止しているので、タイムスタンプしか参照しない<para />
        /// ※Itemの、UpdateTimeの扱いは、渡されて来たパラメータのまま<para />
        /// ※ブロック化したときに、処理時間内には、元に戻ることがある。<para />
        /// （その時は処理打ち切りになる）
        /// </summary>
        /// <param name="beUpdateList"></param>
        /// <param name="updatedCount"></param>
        /// <returns></returns>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.BatchModify)]
        public virtual List<BETsConnectionItem> BatchUpdateWrapper(List<BETsConnectionItem> beUpdateList, out int updatedCount)
        {
            // updatedCount is an out parameter, so it must be set on this early-return path as
            // well.
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                updatedCount = 0;
                return new List<BETsConnectionItem>();
            }

            // 一括更新用サブミット処理
            List<BatchCommandData<BETsConnectionItem>> bindParamDataList = new List<BatchCommandData<BETsConnectionItem>>
            {
                new BatchCommandData<BETsConnectionItem>("UpdateTime", DbType.DateTime, null, tsConnectionItem => TableGateway.ToDBDateTime(tsConnectionItem.UpdateTime))
            };

            // Only UpdateTime is written, matched by Id; the header's other columns are never
            // changed by this method.
            List<BatchCommandData<BETsConnectionItem>> whereParamDataList = new List<BatchCommandData<BETsConnectionItem>>
            {
                new BatchCommandData<BETsConnectionItem>("Id", DbType.Int32, 
                                                    null, tsConnectionItem => tsConnectionItem.Id)
            };

            BatchUpdateCommand<BETsConnectionItem> command = new BatchUpdateCommand<BETsConnectionItem>(
                "TsConnectionItem", BatchInsertBlockCount, 
                bindParamDataList, null, whereParamDataList);

            // updatedCount reports the header rows counted by the update command, not the entry
            // rows replaced below.
            updatedCount = command.Execute(beUpdateList);

            // Every header in the list has its entries replaced, whether or not the update command
            // counted it.
            List<int> deleteEntryIdList = new List<int>();
            List<BETsConnectionItemEntry> insertEntryList = new List<BETsConnectionItemEntry>();
            beUpdateList.ForEach(
                entity =>
                {
                    // Entries are inserted as they arrive in TsConnectionItemEntryList; this
                    // method does not reassign their TsConnectionItemId.
                    deleteEntryIdList.Add(entity.Id);
                    insertEntryList.AddRange(entity.TsConnectionItemEntryList);
                }
            );

            // エントリーの洗い替え
            BatchDeleteEntry(deleteEntryIdList);
            // Deleting must come before inserting; in the reverse order the rows just inserted
            // would match the header Ids and be deleted too.
            BatchInsertEntry(insertEntryList);

            return beUpdateList;
        }

        /// <summary>
        /// Select用のWrapperメソッド<para />
        /// オーバーライドした処理を受け、Entry情報付きでBEを返します。
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Get)]
        public virtual List<BETsConnectionItem> SelectWrapper(BETsConnectionItemCondition beCondition, bool withUpdlock)
        {
            // The row lock choice is passed both to the header read and to the entry reads in
            // MergeEntry, so with withUpdlock true both tables are read with a lock hint.
            List<BETsConnectionItem> beEntities = Select(beCondition, withUpdlock);
            MergeEntry(beEntities, withUpdlock);

            return beEntities;
        }

        /// <summary>
        /// Select用のWrapperメソッド<para />
        /// オーバーライドした処理を受け、Entry情報付きでBEを返します。
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Get)]
        public virtual List<BETsConnectionItem> SelectWrapper(BETsConnectionItemCondition beCondition)
        {
            // Plain read of headers with entries, without any row lock.
            return SelectWrapper(beCondition, false);
        }

        /// <summary>
        /// 連動項目にエントリーをマージするメソッド<para />
        /// 本来BE内にメソッドを記述すべきだが以下の理由から上記メソッドに<para />
        /// 統合する
        /// ① エントリーをマージする場合のみ利用されるソース<para />
        /// ② 連動項目はBE内からデータベースアクセスを行わないため<para />
        /// 　 抜き出す意味があまりない
        /// </summary>
        /// <param name="beEntities"></param>
        /// <param name="withUpdlock"></param>
        protected virtual void MergeEntry(List<BETsConnectionItem> beEntities, bool withUpdlock)
        {
            // The first block is added before the loop, so an empty beEntities leaves one empty
            // block, which the second loop skips.
            var blockCollection = new List<List<BETsConnectionItem>>();
            var block = new List<BETsConnectionItem>();

            // SQL ServerのIntパラメータ上限がIN句で2100なので、
            // １ブロックにつき100ヘッダのデータを纏める（連動項目エントリーは１ヘッダ最大20件登録可能なので20ｘ100=2000）
            blockCollection.Add(block);
            beEntities.ForEach(target =>
            {
                // A new block starts when the current one holds 100 headers; for example, 250
                // headers become blocks of 100, 100 and 50, giving three SelectEntry calls.
                if (block.Count == 100)
                {
                    block = new List<BETsConnectionItem>();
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

                // Each block issues one IN query on TsConnectionItemId with that block's header
                // Ids.
                var condition = new BETsConnectionItemCondition()
                {
                    IdOperator = WhereQueryOperator.In,
                };
                condition.IdCollection.AddRange(targetBlock.Select(target => target.Id));
                var clusterOfEntryList = SelectEntry(condition, withUpdlock);
                // The lookup groups the fetched entries by header Id; a header with no entries has
                // no key and is left as it was.
                var beLookup = clusterOfEntryList.ToLookup(target => target.TsConnectionItemId);
                targetBlock.ForEach(target =>
                {
                    if (beLookup.Contains(target.Id))
                    {
                        // Entries are appended with AddRange, so anything already in a header's
                        // entry list stays there ahead of the fetched ones.
                        target.TsConnectionItemEntryList.AddRange(beLookup[target.Id]);
                    }
                });
            });
        }

        #endregion

        #region 削除用メソッド

        /// <summary>
        /// 科目を参照する連動項目ヘッダ、エントリーを削除する。<para />
        /// ヘッダはタイムスタンプ更新（科目削除履歴扱い）, エントリーは物理削除
        /// </summary>
        /// <param name="kmkIdList"></param>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Delete)]
        public virtual void DeleteRefKmkTsConnectionItem(List<int> kmkIdList)
        {
            // The header update must run first, because its WHERE clause finds headers through the
            // entry rows with these KmkIds; once the entries are deleted the subquery would match
            // nothing.
            UpdateRefKmkTsConnectionItemHeader(kmkIdList);
            DeleteRefKmkTsConnectionItemEntry(kmkIdList);
        }

        /// <summary>
        /// 科目を参照する連動項目ヘッダをタイムスタンプ更新する。
        /// </summary>
        /// <param name="kmkIdList"></param>
        private void UpdateRefKmkTsConnectionItemHeader(List<int> kmkIdList)
        {
            StringBuilder baseQuery = new StringBuilder();
            // The statement sets UpdateTime on every header that has at least one entry whose
            // KmkId is in the chunk; the headers themselves are not deleted.
            baseQuery.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime ", "TsConnectionItem");

            // 更新対象のヘッダーを取得する
            baseQuery.Append("WHERE Id IN (");
            baseQuery.AppendFormat("SELECT TsConnectionItemId FROM {0} ", "TsConnectionItemEntry");
            baseQuery.Append("WHERE KmkId IN({0}));");

            // The time is taken once, before the loop, so all chunks stamp the same UpdateTime.
            DateTime paramTime = DateTime.Now;

            StringBuilder inClauseParam = new StringBuilder();
            List<IDbDataParameter> paramList = new List<System.Data.IDbDataParameter>();

            // Same chunking as BatchDeleteEntry: commands run at 2000 KmkId parameters and at the
            // last element; an empty list runs nothing.
            for (int index = 0; index < kmkIdList.Count; index++)
            {
                string paramName = string.Format("@KmkId{0}", index + 1);
                SetInParameter(inClauseParam, paramName);
                paramList.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkIdList[index]));

                if (paramList.Count >= 2000 || index == kmkIdList.Count - 1 && paramList.Count > 0)
                {
                    // @UpdateTime is added to each chunk's own parameter list, so every command
                    // carries 2001 parameters at most, still below SQL Server's 2100.
                    paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(paramTime)));

                    Database db = new Database();
                    db.ExecuteCommand(CreateConnectedQuery(baseQuery, inClauseParam), paramList.ToArray());
                    inClauseParam = new StringBuilder();
                    // A new list is created rather than Clear being called, so the array passed to
                    // the previous command is not touched.
                    paramList = new List<IDbDataParameter>();
                }
            }
        }

        /// <summary>
        /// 科目を参照する連動項目エントリーを削除する。
        /// </summary>
        /// <param name="kmkIdList"></param>
        private void DeleteRefKmkTsConnectionItemEntry(List<int> kmkIdList)
        {
            StringBuilder baseQuery = new StringBuilder();
            baseQuery.AppendFormat("DELETE FROM {0} ", "TsConnectionItemEntry");
            // Entries are physically deleted by KmkId, chunked the same way as the header update.
            baseQuery.Append("WHERE KmkId IN({0})");

            StringBuilder inClauseParam = new StringBuilder();
            List<IDbDataParameter> paramList = new List<System.Data.IDbDataParameter>();

            for (int index = 0; index < kmkIdList.Count; index++)
            {
                // As in the other loops, names are numbered by position in the whole list, so they
                // stay unique across chunks.
                string paramName = string.Format("@KmkId{0}", index + 1);
                SetInParameter(inClauseParam, paramName);
                paramList.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, kmkIdList[index]));

                if (paramList.Count >= 2000 || index == kmkIdList.Count - 1 && paramList.Count > 0)
                {
                    Database db = new Database();
                    db.ExecuteCommand(CreateConnectedQuery(baseQuery, inClauseParam), paramList.ToArray());
                    inClauseParam = new StringBuilder();
                    paramList = new List<IDbDataParameter>();
                }
            }
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 合成したコマンド文章を生成する。
        /// </summary>
        /// <param name="baseQuery"></param>
        /// <param name="inParamString"></param>
        /// <returns></returns>
        private string CreateConnectedQuery(StringBuilder baseQuery, StringBuilder inParamString)
        {
            StringBuilder query = new StringBuilder();
            // The base query is used as a format string, so its only placeholder must be {0} and
            // it may contain no other braces; the joined parameter names replace {0}.
            query.AppendFormat(baseQuery.ToString(), inParamString.ToString());

            return query.ToString();
        }

        /// <summary>
        /// カンマ区切りで追加していく。
        /// </summary>
        /// <param name="inParameter"></param>
        /// <param name="parameterName"></param>
        private void SetInParameter(StringBuilder inParameter, string parameterName)
        {
            // A comma is written only between names, never before the first; for example, three
            // calls give @KmkId1, @KmkId2, @KmkId3.
            if (inParameter.Length > 0)
            {
                inParameter.Append(", ");
            }
            inParameter.Append(parameterName);
        }

        #endregion

        #region 未使用メソッド

        /// <summary>
        /// 件数取得<para />
        /// 未使用
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Get)]
        public virtual int SelectCount(BETsConnectionItemCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 登録<para />
        /// 未使用
        /// </summary>
        /// <param name="beInsert"></param>
        /// <returns></returns>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Create)]
        public virtual BETsConnectionItem Insert(BETsConnectionItem beInsert)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 削除<para />
        /// 未使用
        /// </summary>
        /// <param name="beDelete"></param>
        /// <returns></returns>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(BETsConnectionItem beDelete)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 削除<para />
        /// 未使用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(int id)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 変更（単体変更の通知は出力しない）<para />
        /// 未使用
        /// </summary>
        /// <param name="beUpdate"></param>
        /// <param name="updatedCount"></param>
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        [TORMETO.BaseFramework.MethodException(ExceptionVerbType.Update)]
        public virtual BETsConnectionItem Update(BETsConnectionItem beUpdate, out int updatedCount)
        {
            throw new NotImplementedException("使っていません。");
        }

        #endregion
    }
}
