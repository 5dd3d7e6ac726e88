/*
 * Reads and writes allocation calculated items, each a header row in the AllocationCalculatedItem
 * table with a list of entry rows in AllocationCalculatedItemEntry linked by
 * AllocationCalculatedItemId and numbered by LineNumber. The wrapper methods keep the two tables
 * in step: an insert assigns the header Id first and then numbers and inserts the entries, an
 * update rewrites the header and replaces all of its entries, and a delete removes the entries
 * before the header. Reads fetch headers, in chunks of up to 100 ids when an id list is given.
 * They then fetch entries for the found ids in chunks of 100 and group them back onto their
 * headers by id. Other methods find items through the account id KmkId, updating or deleting them
 * in chunks of up to 2000 ids, while the base methods build SQL through the gateways and
 * WhereQueryBuilder and map reader rows by column position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// パラメータ.実績計算項目
    /// データアクセスオブジェクト
    /// </summary>
    /// <remarks>
    /// データベースのレコードにアクセス、レコードを操作するメソッドが備わっている。
    /// </remarks>
    [TORMETO.BaseFramework.LoggingContext()]
    [TORMETO.BaseFramework.SessionContext(TORMETO.BaseFramework.SessionMode.FullAuto)]
    [TORMETO.BaseFramework.ExceptionContext("実績計算項目", "DAACI", TORMETO.BaseFramework.ServerLayerType.DataAccess)]
    internal  class DAAllocationCalculatedItem : System.ContextBoundObject
    {

        #region 静的フィールド

        /// <summary>
        /// The same two strings are passed to the ExceptionContext attribute on the class.
        /// </summary>
        internal const  string   Info  = "実績計算項目";
        internal const  string   ErrCode = "DAACI";

        #endregion


        #region 生成メソッド

        /// <summary>
        /// 挿入処理
        /// </summary>
        /// <param name="beInsert">挿入情報</param>
        /// <returns>挿入情報</returns>
        /// <remarks>挿入実行後、Idプロパティには採番されたIdがセットされている</remarks>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Insert)]
        public virtual BEAllocationCalculatedItem InsertWrapper( BEAllocationCalculatedItem beInsert )
        {
            //挿入
            var beAllocationCalculatedItem = Insert(beInsert);

            //行番号取得
            var lineNum = 1;
            // Numbering runs after Insert so each entry receives the header's freshly assigned Id;
            // entries are numbered from 1 in list order, so three entries get LineNumber 1, 2 and
            // 3, replacing whatever numbers they carried.
            beAllocationCalculatedItem.AllocationCalculatedItemEntryList.ForEach
            (
                entry =>
                {
                    entry.AllocationCalculatedItemId = beAllocationCalculatedItem.Id;
                    entry.LineNumber = lineNum++;
                }
            );

            //明細挿入
            BatchInsertEntry(beAllocationCalculatedItem.AllocationCalculatedItemEntryList);

            // The returned object is the instance passed in, now holding its new Id and
            // UpdateTime, with its entries carrying the header Id and their line numbers.
            return beAllocationCalculatedItem;
        }

        /// <summary>
        /// バッチ実行の挿入処理
        /// </summary>
        /// <param name="beInsertList">挿入情報のリスト</param>
        /// <returns>挿入情報のリスト</returns>
        /// <remarks>挿入実行後、Idプロパティには採番されたIdがセットされている</remarks>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Insert)]
        public virtual List<BEAllocationCalculatedItem> BatchInsert( List<BEAllocationCalculatedItem> beInsertList )
        {
            // A null or empty list inserts nothing and returns a new empty list rather than the
            // argument.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BEAllocationCalculatedItem>();
            }

            //クローンされている可能性があるので行番号はここでセットする
            beInsertList.ForEach(target => target.SetEntryLineNumber());

            // These names and this order describe the header columns for the batch command; the
            // lengths 4, 34 and 5 match those used when filtering Code, Name and Kana in
            // AppendWherePhrase. Kana, OrgId and UpdateTime go through the TableGateway
            // converters, while Id, Code and Name are passed as they are.
            var param = new List<BatchCommandData<BEAllocationCalculatedItem>>()
            {
                new BatchCommandData<BEAllocationCalculatedItem>("Id", DbType.Int32, null, beInsert => beInsert.Id),
                new BatchCommandData<BEAllocationCalculatedItem>("Code", DbType.StringFixedLength, 4, beInsert => beInsert.Code),
                new BatchCommandData<BEAllocationCalculatedItem>("Name", DbType.String, 34, beInsert => beInsert.Name),
                new BatchCommandData<BEAllocationCalculatedItem>("Kana", DbType.String, 5, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBString(beInsert.Kana)),
                new BatchCommandData<BEAllocationCalculatedItem>("OrgId", DbType.Int32, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beInsert.OrgId)),
                new BatchCommandData<BEAllocationCalculatedItem>("UpdateTime", DbType.DateTime, null, beInsert => TORMETO.BaseFramework.DB.TableGateway.ToDBDateTime(beInsert.UpdateTime)),
            };

            //ヘッダー挿入
            var newCount = beInsertList.Count(target => target.Id == 0);
            // Only headers whose Id is still 0 are counted, and the generator is asked for that
            // many ids; for five headers of which two already have ids, the count is 3. The
            // returned value is handed to the command below.
            var firstId = new DAIdGenerator().New("AllocationCalculatedItem", newCount);
            var insertCommand = new BatchInsertCommand<BEAllocationCalculatedItem>(
                            "AllocationCalculatedItem", 10, param, null, firstId)
                            {
                                SetAllNewId = false
                            };

            // After Execute, the headers' Id values are read in the next step, relying on the
            // method remark that the insert leaves the assigned Id on each item.
            var rowAffect = insertCommand.Execute(beInsertList);

            // Entries are linked to their header only after the header insert, because the header
            // Id is not final until then; unlike InsertWrapper, the line numbers were already set
            // by SetEntryLineNumber at the start.
            beInsertList.ForEach
            (
                target => target.AllocationCalculatedItemEntryList.ForEach
                (
                    targetEntry => targetEntry.AllocationCalculatedItemId = target.Id
                )
            );

            //明細挿入
            var beEntryInsertList = beInsertList.SelectMany(target => target.AllocationCalculatedItemEntryList).ToList();
            // The entries of every header go into one flattened list, so a single batch entry
            // insert covers the whole call; headers with no entries contribute nothing.
            BatchInsertEntry(beEntryInsertList);

            // The returned list is the argument itself, with ids and entry links filled in.
            return beInsertList;
        }

        /// <summary>
        /// バッチ実行の挿入(明細)
        /// </summary>
        /// <param name="beInsertList">挿入情報のリスト</param>
        /// <returns>挿入情報のリスト</returns>
        private List<BEAllocationCalculatedItemEntry> BatchInsertEntry( List<BEAllocationCalculatedItemEntry> beInsertList )
        {
            // Callers can pass an empty list, for example for a header saved without entries, and
            // this returns without touching the database.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BEAllocationCalculatedItemEntry>();
            }

            // Each entry must already carry its header id and line number; the values are read
            // straight from the entity, with MarkType narrowed to Int16, the same width
            // CreateEntryFromReader reads back.
            var param = new List<BatchCommandData<BEAllocationCalculatedItemEntry>>()
            {
                new BatchCommandData<BEAllocationCalculatedItemEntry>("AllocationCalculatedItemId", DbType.Int32, null, beInsert => beInsert.AllocationCalculatedItemId),
                new BatchCommandData<BEAllocationCalculatedItemEntry>("LineNumber", DbType.Int32, null, beInsert => beInsert.LineNumber),
                new BatchCommandData<BEAllocationCalculatedItemEntry>("KmkId", DbType.Int32, null, beInsert => beInsert.KmkId),
                new BatchCommandData<BEAllocationCalculatedItemEntry>("MarkType", DbType.Int16, null, beInsert => (Int16)beInsert.MarkType),
            };

            // No id is generated for entries: unlike the header command, this column list holds no
            // Id, and every value it writes comes from fields the callers set beforehand.
            var entryInsertCommand = new BatchInsertCommand<BEAllocationCalculatedItemEntry>(
                            "AllocationCalculatedItemEntry", 10, param, null, 0);
            var entryRowAffect = entryInsertCommand.Execute(beInsertList);

            return beInsertList;
        }

        #endregion

        #region 変更メソッド

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="beUpdate">更新情報</param>
        /// <param name="updatedCount">[out]影響を受けた行の数</param>
        /// <returns>更新情報</returns>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        public virtual BEAllocationCalculatedItem UpdateWrapper( BEAllocationCalculatedItem beUpdate, out int updatedCount )
        {
            //更新
            var beAllocationCalculatedItem = Update(beUpdate, out updatedCount );

            //更新前の明細をすべて削除
            DeleteEntry(beAllocationCalculatedItem.Id);

            // The old entries were all deleted just above, so the replacement rows are renumbered
            // from 1 in their current list order; an item that had five entries and now has three
            // ends with rows 1 to 3 and no rows 4 or 5.
            var lineNum = 1;
            //明細行に更新後のヘッダー情報をセットし、行番号をセット
            beAllocationCalculatedItem.AllocationCalculatedItemEntryList.ForEach
            (
                entry =>
                {
                    entry.AllocationCalculatedItemId = beAllocationCalculatedItem.Id;
                    entry.LineNumber = lineNum++;
                }
            );
            //更新後の明細を挿入
            BatchInsertEntry(beAllocationCalculatedItem.AllocationCalculatedItemEntryList);

            // updatedCount comes from the header update alone; the entry delete and reinsert do
            // not change it.
            return beAllocationCalculatedItem;
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        /// <param name="beDelete">削除情報</param>
        /// <returns>削除件数</returns>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        public virtual int DeleteWrapper( BEAllocationCalculatedItem beDelete )
        {
            // Entries are removed first so that no entry rows are left referring to a header id
            // that no longer exists; the returned count covers header rows only.
            DeleteEntry(beDelete.Id);
            return Delete(beDelete);
        }

        /// <summary>
        /// 削除処理(明細)
        /// </summary>
        /// <param name="allocationCalculatedItemId">削除情報</param>
        /// <returns>削除件数</returns>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        public virtual int DeleteEntry(int allocationCalculatedItemId)
        {
            // Deletes every entry of the given header id in one call, whatever its line numbers.
            return new AllocationCalculatedItemEntryGateway().Delete(allocationCalculatedItemId);
        }

        #endregion

        #region 検索メソッド

        /// <summary>
        /// 検索処理
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>検索結果</returns>
        /// <remarks>withUpdlockプロパティに対するロックヒントの付与は、呼び出し元にて行う</remarks>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        public virtual List<BEAllocationCalculatedItem> Select(BEAllocationCalculatedItemCondition beCondition)
        {
            // Returns headers only, with no lock hint; their entry lists are not filled here.
            return SelectHeader(beCondition, false); ;
        }

        /// <summary>
        /// 検索処理(ヘッダー/明細)
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>検索結果</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        public virtual List<BEAllocationCalculatedItem> SelectWrapper(BEAllocationCalculatedItemCondition beCondition)
        {
            // Same as the two-argument overload without a lock hint.
            return SelectWrapper(beCondition, false);
        }

        /// <summary>
        /// 検索処理(ヘッダー/明細)
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">同時更新制御を行うならTrue</param>
        /// <returns>検索結果</returns>
        /// <remarks>withUpdlockプロパティに対するロックヒントの付与は、呼び出し元にて行う</remarks>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        public virtual List<BEAllocationCalculatedItem> SelectWrapper(BEAllocationCalculatedItemCondition beCondition, bool withUpdlock)
        {
            // ヘッダー情報検索
            var beAllocationCalculatedItemList = SelectHeader(beCondition, withUpdlock);

            //最大'100'件毎明細を抽出
            var beCond = new BEAllocationCalculatedItemCondition() { IdOperator = TORMETO.BaseFramework.WhereQueryOperator.In };
            // Only ordering is copied from the caller's condition; the entry query is restricted
            // by the In list of header ids set below, and SelectEntry uses only OrderByDirection,
            // to choose ascending or descending LineNumber order.
            if (beCondition != null){
                beCond.OrderBy = beCondition.OrderBy;
                beCond.OrderByDirection = beCondition.OrderByDirection;
            }
            // An empty header result gives an empty id list, so the loop below runs zero times and
            // no entry query is sent.
            var idList = beAllocationCalculatedItemList.Select(target => target.Id).ToList();
            var collectionCount = 0;
            // Ids are sent 100 at a time; for 250 headers the loop runs at offsets 0, 100 and 200,
            // querying 100, 100 and 50 ids.
            while (collectionCount < idList.Count)
            {
                // A new list is built for each chunk, so clearing it after use does not affect
                // idList.
                beCond.IdCollection = new List<int>(
                    idList.Skip(collectionCount).Take(100));
                // Each call walks all headers, but the lookup yields nothing for ids outside the
                // current chunk, so each header receives entries only from the chunk that holds
                // its id.
                MargeEntry(beAllocationCalculatedItemList, beCond, withUpdlock);
                beCond.IdCollection.Clear();
                collectionCount += 100;
            }

            // The headers keep the order SelectHeader returned them in, each with its entries
            // added.
            return beAllocationCalculatedItemList;
        }

        /// <summary>
        /// ヘッダー検索処理
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">同時更新制御を行うならTrue</param>
        /// <returns>検索結果</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        public virtual List<BEAllocationCalculatedItem> SelectHeader(BEAllocationCalculatedItemCondition beCondition, bool withUpdlock)
        {
            var resultList = new List<BEAllocationCalculatedItem>();

            // Chunking applies only when an Id collection is present and non-empty; otherwise a
            // single Select runs with the condition as given, including a null condition.
            if (beCondition != null && beCondition.IdCollection != null && beCondition.IdCollection.Count > 0)
            {
                //条件に含まれるIDが100件を超える場合は、'100'件ずつ検索する
                var tempList = beCondition.IdCollection;
                var collectionCount = 0;
                // The caller's condition object is reused for each chunk, so after this method its
                // IdCollection holds only the last chunk, not the original list.
                beCondition.IdCollection = null;
                // Results are appended chunk by chunk, so ordering by Code holds within each chunk
                // but not across the combined list; for 230 ids, three queries run for 100, 100
                // and 30 ids.
                while (collectionCount < tempList.Count)
                {
                    beCondition.IdCollection = tempList.Skip(collectionCount).Take(100).ToList();
                    resultList.AddRange(Select(beCondition, withUpdlock));
                    collectionCount += 100;
                }
            }
            else
            {
                // The list returned by Select replaces the empty one created above.
                resultList = Select(beCondition, withUpdlock);
            }

            return resultList;
        }

        /// <summary>
        /// 明細を検索し、ヘッダーリストにマージする
        /// </summary>
        private void MargeEntry(List<BEAllocationCalculatedItem> beAllocationCalculatedItemList, BEAllocationCalculatedItemCondition beCondition, bool withUpdlock)
        {
            // 明細情報検索
            var beAllocationCalculatedItemEntryList = SelectEntry(beCondition, withUpdlock);
            // ToLookup groups the entries by header id; indexing it with an id that has no entries
            // yields an empty sequence instead of throwing.
            var entryLookup = beAllocationCalculatedItemEntryList.ToLookup(target => target.AllocationCalculatedItemId);

            beAllocationCalculatedItemList.ForEach
            (
                entity =>
                {
                    // Entries are appended to whatever the header already holds, and
                    // SetEntryLineNumber then runs over the header's whole list.
                    entity.AllocationCalculatedItemEntryList.AddRange(entryLookup[entity.Id].ToList());
                    entity.SetEntryLineNumber();
                }
            );
        }

        /// <summary>
        /// 明細検索
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">同時更新制御を行うならTrue</param>
        /// <returns>検索結果</returns>
        public virtual List<BEAllocationCalculatedItemEntry> SelectEntry(BEAllocationCalculatedItemCondition beCondition, bool withUpdlock)
        {
            var dataGateway = new AllocationCalculatedItemEntryGateway();
            var sqlQuery = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sqlQuery);
            sqlQuery.Append(dataGateway.SelectPhrase);

            // When withUpdlock is true both lock hints are added, each at its own position: the
            // SQL Server hint right after the select phrase and the PostgreSQL hint at the very
            // end, after ORDER BY.
            if (withUpdlock)
            {
                sqlQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // A null condition adds no WHERE clause, so every entry row in the table is read.
            if (beCondition != null)
            {
                AppendWhereEntry(whereQuery, beCondition);
            }

            var orderBySql = new StringBuilder();
            orderBySql.Append( " ORDER BY LineNumber");
            // Without a condition the order is ascending; a condition with OrderByDirection false
            // gives DESC, and true gives ASC.
            orderBySql.Append(beCondition != null && !beCondition.OrderByDirection ? " DESC" : " ASC");
            sqlQuery.Append(orderBySql.ToString());

            if (withUpdlock)
            {
                sqlQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            var dataList = new List<BEAllocationCalculatedItemEntry>();
            // The reader is disposed when the block ends, even if mapping a row throws.
            using (var dataReader = dataGateway.ExecuteReader(sqlQuery, whereQuery.Parameters))
            {
                while (dataReader.Read())
                {
                    dataList.Add(CreateEntryFromReader(dataReader));
                }
            }
            return dataList;
        }

        /// <summary>
        /// 明細生成プロパティから一意検索用のWHERE句を作成し指定のインスタンスに追加します。
        /// </summary>
        /// <param name="whereQuery">WHERE句を追加するSqlStringBuilderBase派生クラスのインスタンス</param>
        /// <param name="beCondition">検索条件</param>
        private void AppendWhereEntry(WhereQueryBuilder whereQuery, BEAllocationCalculatedItemCondition beCondition)
        {
            // The condition's Id, IdOperator and IdCollection are matched against the entry column
            // AllocationCalculatedItemId; no other condition field applies to entries.
            if (beCondition != null)
            {
                whereQuery.Append(beCondition.IdOperator, "AllocationCalculatedItemId", beCondition.Id, beCondition.IdCollection);
            }
        }

        /// <summary>
        /// 明細検索処理の実行結果IDataRecordを用いて、明細生成クラスのインスタンスを生成
        /// </summary>
        /// <param name="reader">IDataRecord派生クラス</param>
        /// <returns>明細生成クラスのインスタンス</returns>
        private BEAllocationCalculatedItemEntry CreateEntryFromReader(IDataReader reader)
        {
            var resultEntry = new BEAllocationCalculatedItemEntry();

            // Columns are read by position, so the gateway's select phrase must return
            // AllocationCalculatedItemId, LineNumber, KmkId and MarkType in that order; any other
            // order would read the wrong values or fail on the type.
            var ordinal = 0;
            resultEntry.AllocationCalculatedItemId = reader.GetInt32(ordinal++);
            resultEntry.LineNumber = reader.GetInt32(ordinal++);
            resultEntry.KmkId = reader.GetInt32(ordinal++);
            // The stored 16-bit value is cast to the enum as is; a C# enum cast does not check
            // that the number is a defined member.
            resultEntry.MarkType = (MarkType)reader.GetInt16(ordinal++);

            return resultEntry;
        }

        /// <summary>
        /// 実績計算項目で勘定科目マスタへの参照を持つ件数検索
        /// </summary>
        /// <param name="kmkId">勘定科目.ID</param>
        /// <returns>検索結果</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        public virtual int SelectContainMasterCount(int kmkId )
        {
            // Counts entry rows, not distinct headers, so an item that refers to the same KmkId on
            // two lines counts twice.
            var sqlQuery = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sqlQuery);

            //SELECT文生成
            sqlQuery.AppendFormat(@"SELECT COUNT(*) FROM {0}", AllocationCalculatedItemEntryGateway.TableName );

            //WHERE句
            whereQuery.AppendQuery(@"WHERE KmkId = @KmkId");
            // The account id is sent as a parameter rather than written into the SQL text.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));

            //検索実行
            return (Int32)new AllocationCalculatedItemEntryGateway().ExecuteScalar(sqlQuery, whereQuery.Parameters);
        }


        /// <summary>
        /// 実績計算項目(ヘッダ)の更新
        /// </summary>
        /// <param name="kmkIdList">勘定科目.Id</param>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        public virtual void UpdateRefKmkAllocationCalculatedItemHeader(List<int> kmkIdList)
        {
            if (kmkIdList == null || kmkIdList.Count == 0)
            {
                return;
            }

            // One timestamp is taken before the loop, so every chunk writes the same UpdateTime.
            var updateDateTime = DateTime.Now;

            //2000件毎に更新
            var count = 0;
            // For 4500 ids the loop runs three times, with 2000, 2000 and 500 ids.
            while (count < kmkIdList.Count)
            {
                var idList = kmkIdList.Skip(count).Take(2000).ToList();

                var sb = new StringBuilder();
                sb.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime",
                                AllocationCalculatedItemGateway.TableName);
                // Sets UpdateTime on each header that has at least one entry whose KmkId is in the
                // chunk; the other header columns and the entries stay as they are.
                sb.Append(" WHERE Id IN (");
                sb.AppendFormat("SELECT DISTINCT AllocationCalculatedItemId FROM {0}",
                                AllocationCalculatedItemEntryGateway.TableName);
                // The builder is attached only after the subquery text, so the KmkId filter it
                // appends lands inside the parentheses closed below.
                var wqb = new WhereQueryBuilder(sb);
                wqb.AppendCollection("KmkId", idList);
                wqb.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateDateTime)));
                sb.Append(")");

                var db = new TORMETO.BaseFramework.DB.Database();
                // Each chunk is sent as its own statement with its own parameter list.
                db.ExecuteCommand(sb.ToString(), wqb.Parameters.ToArray());

                count += 2000;
            }

        }


        /// <summary>
        /// 紐付く勘定科目の全ての実績計算項目を削除
        /// </summary>
        /// <param name="kmkIdList">勘定科目.Id</param>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        public virtual void DeleteRefKmkAllocationCalculatedItem( List<int> kmkIdList )
        {

            //実績計算項目を該当の勘定科目で絞り込む
            DeleteRefKmkAllocationCalculatedItemEntry( kmkIdList );

            // Entries go first, and the cleanup then removes every header left without entries
            // anywhere in the table, not only the headers that referred to the given accounts.
            DeleteNotExistsEntryAllocationCalculatedItemHeader();
        }


        /// <summary>
        /// 紐付く勘定科目の全ての実績計算項目を削除
        /// </summary>
        /// <param name="kmkIdList">勘定科目.Id</param>
        private void DeleteRefKmkAllocationCalculatedItemEntry( List<int> kmkIdList )
        {
            // Null or empty input deletes nothing and sends no statement.
            if (kmkIdList == null || kmkIdList.Count == 0)
            {
                return;
            }

            var sb = new StringBuilder();
            // The table name is formatted in now while the WHERE part is added with Append, so its
            // {0} placeholder survives to be filled per chunk below.
            sb.AppendFormat(@"DELETE FROM {0}", AllocationCalculatedItemEntryGateway.TableName);
            sb.Append(@" WHERE KmkId IN({0})");

            //SQL文のIn句には2000件までしかパラメータを使用できないので、念のため最大値で区切る。
            var inParamString = new StringBuilder();
            var dataParamList = new List<IDbDataParameter>();
            var count = 0;
            var paramNumber = 0;
            while (count < kmkIdList.Count)
            {
                // Each id becomes a numbered parameter; for ids 7, 9 and 12 in one chunk the WHERE
                // part becomes KmkId IN(@KmkId1, @KmkId2, @KmkId3).
                kmkIdList.Skip(count).Take(2000).ToList().ForEach
                (
                    id =>
                    {
                        paramNumber++;
                        if (inParamString.Length > 0)
                        {
                            inParamString.Append(", ");
                        }
                        string paramName = string.Format(@"@KmkId{0}", paramNumber);
                        inParamString.Append(paramName);
                        dataParamList.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, id));
                    }
                );
                var deleteString = new StringBuilder();
                // The chunk's comma-separated parameter names replace the {0} left in the
                // template.
                deleteString.AppendFormat(sb.ToString(), inParamString.ToString());

                var db = new TORMETO.BaseFramework.DB.Database();
                db.ExecuteCommand(deleteString.ToString(), dataParamList.ToArray());

                // Numbering, SQL text and parameters are reset after each chunk, so every
                // statement starts again at @KmkId1 and carries at most 2000 parameters.
                paramNumber = 0;
                inParamString = new StringBuilder();
                dataParamList = new List<IDbDataParameter>();
                count += 2000;
            }
        }


        /// <summary>
        /// 明細が空の実績計算項目(ヘッダ)を削除する
        /// </summary>
        private void DeleteNotExistsEntryAllocationCalculatedItemHeader()
        {
            var sb = new StringBuilder();
            sb.AppendFormat(@"DELETE FROM {0}", AllocationCalculatedItemGateway.TableName);
            // The correlated subquery compares entry rows with the outer header's Id, so a header
            // is deleted exactly when no entry row points at it; the statement has no other
            // filter.
            sb.AppendFormat(@" WHERE NOT EXISTS(SELECT AllocationCalculatedItemId FROM {0} WHERE AllocationCalculatedItemId = {1}.Id);",
                            AllocationCalculatedItemEntryGateway.TableName, AllocationCalculatedItemGateway.TableName);

            var db = new TORMETO.BaseFramework.DB.Database();
            // No parameters are needed, since nothing in the statement comes from input.
            db.ExecuteCommand(sb.ToString());
        }

        /// <summary>
        /// CR属性の勘定科目を参照する明細が存在するかを検索する
        /// </summary>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        public virtual bool SelectContainsCRKmk()
        {
            var sb = new StringBuilder();
            var wqb = new WhereQueryBuilder(sb);
            
            sb.AppendFormat(@"SELECT COUNT(*) FROM {0}", TORMETO.Acc.DataAccess.AllocationCalculatedItemEntryGateway.TableName);
            // The two bounds are written into the SQL text as numbers, not parameters, and both
            // ends are inclusive; each entry whose KmkId refers to an account in that range is
            // counted.
            wqb.AppendSubQueryFormat("KmkId IN (SELECT Id FROM {0} WHERE {1} <= KmkAttributeLinkNumber AND KmkAttributeLinkNumber <= {2})",
                TORMETO.Acc.DataAccess.KmkGateway.TableName, 23000000, 26999999);

            var ins = new TORMETO.BaseFramework.DB.Database();
            // True when at least one matching entry row exists; a count of zero gives false.
            return (int)ins.ExecuteScalar(sb.ToString(), wqb.Parameters.ToArray()) > 0;


        }
        #endregion

        #region 特殊メソッド

        /// <summary>
        /// 実績計算項目コードを変更する
        /// </summary>
        /// <param name="beChangeCode">実績計算項目情報</param>
        /// <param name="updatedCount">[out]影響を受けた行の数</param>
        /// <returns>更新情報</returns>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        public virtual BEAllocationCalculatedItem ChangeCode( BEAllocationCalculatedItem beChangeCode, out int updatedCount )
        {
            var sb = new StringBuilder();
            // UpdateTime is stamped on the passed object before the statement is built, so the
            // caller gets back the same time that is written.
            beChangeCode.UpdateTime = DateTime.Now;
            var whereQuery = new WhereQueryBuilder(sb);
            // Only Code and UpdateTime change; Name, Kana and OrgId keep their stored values, and
            // the entries are not touched.
            sb.AppendFormat(@"UPDATE {0} SET Code = @Code, UpdateTime = @UpdateTime", AllocationCalculatedItemGateway.TableName);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, beChangeCode.Code));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));
            // The row is chosen by Id alone, and the returned object is the argument itself.
            whereQuery.Append("Id", beChangeCode.Id);

            var dataGateway = new AllocationCalculatedItemGateway();
            updatedCount = dataGateway.ExecuteCommand(sb, new List<IDbDataParameter>(whereQuery.GetParameterArray()));

            return beChangeCode;
        }

        /// <summary>
        /// 実績計算項目部署IDを更新する
        /// </summary>
        /// <param name="beUpdateList">実績計算項目情報のリスト</param>
        /// <returns>更新情報</returns>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        public virtual List<BEAllocationCalculatedItem> BatchUpdateOrgId(List<BEAllocationCalculatedItem> beUpdateList)
        {
            // Null or empty input returns a new empty list without touching the database.
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                return new List<BEAllocationCalculatedItem>();
            }

            // Only OrgId and UpdateTime are set, matched on Id from the condition list; UpdateTime
            // is not refreshed here, so each row receives whatever value its entity already holds.
            var param = new List<BatchCommandData<BEAllocationCalculatedItem>>()
            {
                new BatchCommandData<BEAllocationCalculatedItem>("OrgId", DbType.Int32, null, beAllocationCalculatedItem => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beAllocationCalculatedItem.OrgId)),
                new BatchCommandData<BEAllocationCalculatedItem>("UpdateTime", DbType.DateTime, null, beAllocationCalculatedItem => TORMETO.BaseFramework.DB.TableGateway.ToDBDateTime(beAllocationCalculatedItem.UpdateTime)),
            };

            var paramCondition = new List<BatchCommandData<BEAllocationCalculatedItem>>()
            {
                new BatchCommandData<BEAllocationCalculatedItem>("Id", DbType.Int32, null, beAllocationCalculatedItem => beAllocationCalculatedItem.Id),
            };

            var updateCommand = new BatchUpdateCommand<BEAllocationCalculatedItem>(
                            "AllocationCalculatedItem", 10, param, null, paramCondition);
            // Entry rows are neither read nor written by this update.
            var rowAffect = updateCommand.Execute(beUpdateList);

            return beUpdateList;
        }

        #endregion

        #region 基本メソッド

        /// <summary>
        /// 検索処理の実行結果IDataRecordを用いて、インスタンスを生成
        /// </summary>
        /// <param name="reader">IDataRecord派生クラス</param>
        /// <returns>生成したインスタンス</returns>
        protected static BEAllocationCalculatedItem CreateFromReader(IDataReader reader)
        {
            // Columns are read by position in the order Id, Code, Name, Kana, OrgId, UpdateTime,
            // the same order Insert and Update pass them to the gateway, so the gateway's select
            // phrase must return them in that order.
            var result = new BEAllocationCalculatedItem();

            var ordinal = 0;
            result.Id = reader.GetInt32(ordinal++);
            result.Code = TableGateway.FromDBString(reader, ordinal++);
            result.Name = TableGateway.FromDBString(reader, ordinal++);
            result.Kana = TableGateway.FromDBString(reader, ordinal++);
            result.OrgId = TableGateway.FromDBInt(reader, ordinal++);
            result.UpdateTime = TableGateway.FromDBDateTime(reader, ordinal++);

            return result;
        }

        /// <summary>
        /// 検索条件からWHERE句を作成し指定のインスタンスに追加します。
        /// </summary>
        /// <param name="whereQuery">WHERE句を追加するインスタンス</param>
        /// <param name="beCondition">検索条件</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEAllocationCalculatedItemCondition beCondition)
        {
            // A null condition adds nothing; Select and SelectCount also check for null before
            // calling.
            if (beCondition == null)
            {
                return;
            }

            // OrgId has no filter here, so a condition cannot narrow results by OrgId; the lengths
            // 4, 34 and 5 match the sizes given for Code, Name and Kana in BatchInsert.
            whereQuery.Append(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            whereQuery.AppendString(beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 4, false);
            whereQuery.AppendString(beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 34);
            whereQuery.AppendString(beCondition.KanaOperator, "Kana", beCondition.Kana, beCondition.KanaCollection, true, 5);
            whereQuery.Append<DateTime>(beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, beCondition.UpdateTimeCollection);
        }

        /// <summary>
        /// 検索処理
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">同時更新制御を行うならTrue</param>
        /// <returns>検索結果</returns>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        public virtual List<BEAllocationCalculatedItem> Select(BEAllocationCalculatedItemCondition beCondition, bool withUpdlock)
        {
            var resultList = new List<BEAllocationCalculatedItem>();
            var dataGateway = new AllocationCalculatedItemGateway();
            var sqlQuery = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sqlQuery);
            sqlQuery.Append(dataGateway.SelectPhrase);

            if (withUpdlock)
            {
                sqlQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            var orderByColumns = new List<string>();
            // A null condition falls back to ordering by Code; an OrderBy value other than Code
            // leaves orderByColumns empty, so no ORDER BY is added.
            var orderBy = beCondition != null ? beCondition.OrderBy : BEAllocationCalculatedItemCondition.OrderByType.Code;
            if (orderBy == BEAllocationCalculatedItemCondition.OrderByType.Code)
            {
                orderByColumns.AddRange(new string[] { "Code" });
            }

            if (orderByColumns.Count > 0)
            {
                // asc is true when there is no condition or OrderByDirection is true, and false
                // only when a condition has OrderByDirection false.
                var asc = !(beCondition != null && !beCondition.OrderByDirection);
                var orderBySql = new StringBuilder();
                orderBySql.Append(" ORDER BY ");
                orderBySql.Append(string.Join(", ", orderByColumns.ConvertAll(column => DatabaseFactory.GetOrderbyColumn(column, asc)).ToArray()));
                sqlQuery.Append(orderBySql.ToString());
            }

            // As in SelectEntry, the PostgreSQL hint goes after ORDER BY, while the SQL Server
            // hint sits right after the select phrase.
            if (withUpdlock)
            {
                sqlQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Rows are mapped one at a time by CreateFromReader; entry lists are left empty here.
            using (var dataReader = dataGateway.ExecuteReader(sqlQuery, whereQuery.Parameters))
            {
                while (dataReader.Read())
                {
                    resultList.Add(CreateFromReader(dataReader));
                }
            }
            return resultList;
        }

        /// <summary>
        /// 件数検索処理
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>件数</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        public virtual int SelectCount(BEAllocationCalculatedItemCondition beCondition)
        {
            var dataGateway = new AllocationCalculatedItemGateway();
            var sqlQuery = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sqlQuery);
            // Applies the same filter as Select, with no ordering or lock hint.
            sqlQuery.Append(dataGateway.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            return (int)dataGateway.ExecuteScalar(sqlQuery, whereQuery.Parameters);
        }

        /// <summary>
        /// 挿入処理(ヘッダー)
        /// </summary>
        /// <param name="beInsert">挿入情報</param>
        /// <returns>挿入情報</returns>
        /// <remarks>挿入実行後、Idプロパティには採番されたIdがセットされている</remarks>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Insert)]
        public virtual BEAllocationCalculatedItem Insert(BEAllocationCalculatedItem beInsert)
        {
            var dataGateway = new AllocationCalculatedItemGateway();
            // Any Id already on the object is overwritten with one new id from the generator, and
            // UpdateTime is stamped with the current time; both stay on the returned object.
            beInsert.Id = new DAIdGenerator().New("AllocationCalculatedItem");
            beInsert.UpdateTime = DateTime.Now;
            // Arguments follow the column order Id, Code, Name, Kana, OrgId, UpdateTime; Id, Code
            // and Name are passed as they are, and the rest go through the TableGateway
            // converters.
            dataGateway.Insert(beInsert.Id, beInsert.Code, beInsert.Name,
                               TableGateway.ToDBString(beInsert.Kana),
                               TableGateway.ToDBInt(beInsert.OrgId),
                               TableGateway.ToDBDateTime(beInsert.UpdateTime));
            return beInsert;
        }

        /// <summary>
        /// 削除処理(ヘッダー)
        /// </summary>
        /// <param name="beDelete">削除情報</param>
        /// <returns>削除件数</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        public virtual int Delete(BEAllocationCalculatedItem beDelete)
        {
            var dataGateway = new AllocationCalculatedItemGateway();
            // Removes the header row only; its entries remain unless DeleteEntry is called as
            // well, as DeleteWrapper does.
            return dataGateway.Delete(beDelete.Id);
        }

        /// <summary>
        /// 削除処理(ヘッダー)
        /// </summary>
        /// <param name="id">削除対象のId</param>
        /// <returns>削除件数</returns>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        public virtual int Delete(int id)
        {
            var dataGateway = new AllocationCalculatedItemGateway();
            // Same as the entity overload, but takes the id directly.
            return dataGateway.Delete(id);
        }

        /// <summary>
        /// 更新処理(ヘッダー)
        /// </summary>
        /// <param name="beUpdate">更新情報</param>
        /// <param name="updatedCount">[out]影響を受けた行の数</param>
        /// <returns>更新情報</returns>
        [TORMETO.BaseFramework.TransactionSupport(TORMETO.BaseFramework.TransactionMode.Required)]
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        public virtual BEAllocationCalculatedItem Update(BEAllocationCalculatedItem beUpdate, out int updatedCount)
        {
            var dataGateway = new AllocationCalculatedItemGateway();
            // UpdateTime is replaced with the current time on the passed object before writing, so
            // the caller sees the stored value.
            beUpdate.UpdateTime = DateTime.Now;
            // Every header column except Id is overwritten from the object, keyed on Id; the
            // entries are not changed by this method.
            updatedCount = dataGateway.Update(beUpdate.Id, beUpdate.Code, beUpdate.Name,
                                              TableGateway.ToDBString(beUpdate.Kana),
                                              TableGateway.ToDBInt(beUpdate.OrgId),
                                              TableGateway.ToDBDateTime(beUpdate.UpdateTime));
            // Returns the argument itself, carrying the new UpdateTime.
            return beUpdate;
        }

        #endregion
    }
}
