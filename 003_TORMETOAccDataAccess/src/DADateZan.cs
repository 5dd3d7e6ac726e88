/*
 * Reads, updates, deletes and bulk-inserts rows of the DateZan table, and fills it from journal
 * data through a SQL view. Searches and deletes take a condition object whose id collections
 * SplitIdCollection cuts into blocks. Each combination of blocks becomes its own statement with a
 * bounded number of IN values, and the rows or counts from all statements are added together. The
 * fill runs in steps: CreateCalculateDateZanView builds the view,
 * InsertDateZanForCalclateDateZanView copies its grouped rows under a freshly reserved id range,
 * and DropCalculateDateZanView removes it. A second group of methods reads, deletes and re-inserts
 * BEBeginningBalanceCore rows kept in the same table. The class declares only constants, so calls
 * share no instance state; each method creates its own gateway or Database.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    [ExceptionContext(DADateZan.Info, DADateZan.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DADateZan : ContextBoundObject
    {
        /// <summary>
        /// Info and ErrCode are passed to the ExceptionContext attribute on the class, so both must
        /// stay compile-time constants to be usable as attribute arguments.
        /// </summary>
        internal const string Info = "日時発生データ";
        internal const string ErrCode = "DADZA";


        // 削除を行う際の、検索条件に指定した配列（IN (配列)）の数の上限(SQLServer2005は1,000以下のため、切りの良い数値で400とする)
        private const int DeleteBlockMaxCount = 400;
        // 一括登録１ステートメントの最大件数
        private const int BatchInsertMaxCount = 130;
        // 日時発生集計DB View名
        protected const string CalcurateDateZanViewName = "CalcurateDateZanView";
         
        #region コンストラクタ

        /// <summary>
        /// 日時発生データアクセスクラス
        /// </summary>
        public DADateZan()
		{
		}

        #endregion        

        #region SELECT文

        /// <summary>
        /// BEDateZanを生成します。
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>生成したBEDateZan</returns>
        protected static BEDateZan CreateFromReader(IDataReader reader)
        {
            // Reads sixteen columns strictly by position, so gateway.SelectPhrase must list Id,
            // Date, JournalClass, DateClass, MgrId, BuId, KmkId, HojoId, ShoId, TaxClassId, the
            // four money columns, CombinationMode and UpdateTime in that order. Inserting a column
            // anywhere shifts every later read.
            BEDateZan beTarget = new BEDateZan();

            int index = 0;

            beTarget.Id = reader.GetInt32(index++);
            beTarget.Date = (IntDate)reader.GetInt32(index++);
            // JournalClass and, further down, CombinationMode are read with GetInt16 and cast to
            // their enums, so the columns must hold 16-bit values.
            beTarget.JournalClass = (JournalClass)reader.GetInt16(index++);
            beTarget.DateClass = reader.GetInt32(index++);
            beTarget.MgrId = reader.GetInt32(index++);
            beTarget.BuId = reader.GetInt32(index++);
            beTarget.KmkId = reader.GetInt32(index++);
            // HojoId, ShoId and TaxClassId go through TableGateway.FromDBInt, which is also used
            // for the nullable columns elsewhere in this class; the plain GetInt32 reads above
            // need a value in their columns.
            beTarget.HojoId = TableGateway.FromDBInt(reader, index++);
            beTarget.ShoId = TableGateway.FromDBInt(reader, index++);
            beTarget.TaxClassId = TableGateway.FromDBInt(reader, index++);
            beTarget.DrMoney = reader.GetDecimal(index++);
            beTarget.CrMoney = reader.GetDecimal(index++);
            beTarget.DrTaxMoney = reader.GetDecimal(index++);
            beTarget.CrTaxMoney = reader.GetDecimal(index++);
            beTarget.CombinationMode = (CombinationMode)reader.GetInt16(index++);
            // UpdateTime is the last of the sixteen positions read, matching the last column that
            // BatchInsert and Update write.
            beTarget.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

            return beTarget;
        }

        /// <summary>
        /// 日時発生データを検索して返します。
        /// </summary>
        /// <returns>検索した日時発生データのリスト</returns>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEDateZan> Select(BEDateZanCondition beCondition)
        {
            // Delegates to the two-argument overload without an update lock, so the id collections
            // are still split into blocks and the gathered rows re-sorted when more than one query
            // ran.
            return this.Select(beCondition, false);
        }

        /// <summary>
        /// 日時発生データを検索して返します。
        /// </summary>
        /// <param name="beCondition">BEDateZanCondition</param>
        /// <returns>検索した日時発生データの件数</returns>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(BEDateZanCondition beCondition)
        {
            // Unlike Select, no block splitting happens here, so every IN collection of the
            // condition reaches the database in a single statement.
            DateZanGateway gateway = new DateZanGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // SelectCountPhrase starts the statement, and the WhereQueryBuilder built on the same
            // StringBuilder appends the conditions after it; its Parameters carry the values to
            // ExecuteScalar.
            queryString.Append(gateway.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // The scalar is unboxed straight to int, so the count phrase must produce an int-typed
            // value; a value of another numeric type makes this cast throw.
            return (int)gateway.ExecuteScalar(queryString, whereQuery.Parameters);
        }

        /// <summary>
        /// 日時発生データを更新します。
        /// </summary>
        /// <param name="beUpdate">BEDateZan</param>
        /// <returns>更新したBEDateZan</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEDateZan Update(BEDateZan beUpdate, out int updatedCount)
        {
            DateZanGateway gateway = new DateZanGateway();

            // 更新日付取得
            beUpdate.UpdateTime = DateTime.Now;

            // The caller's object is stamped with the current time before the write and is itself
            // returned, so afterwards it carries the same UpdateTime that was sent. updatedCount
            // comes straight from gateway.Update and the object is stamped whatever that count is.
            updatedCount = gateway.Update(beUpdate.Id,
                (int)beUpdate.Date,
                (short)beUpdate.JournalClass,
                beUpdate.DateClass,
                beUpdate.MgrId,
                beUpdate.BuId,
                beUpdate.KmkId,
                TableGateway.ToDBInt(beUpdate.HojoId),
                TableGateway.ToDBInt(beUpdate.ShoId),
                TableGateway.ToDBInt(beUpdate.TaxClassId),
                beUpdate.DrMoney,
                beUpdate.CrMoney,
                beUpdate.DrTaxMoney,
                beUpdate.CrTaxMoney,
                (short)beUpdate.CombinationMode,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime)
                );

            // The returned reference is the argument itself, not a new entity.
            return beUpdate;
        }

        /// <summary>
        /// 日時発生データ取得クエリにWHERE句を追加します。
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilder</param>
        /// <param name="beCondition">BEDateZanCondition</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEDateZanCondition beCondition)
        {
            // A null condition adds nothing, so the statement the caller built stays unfiltered.
            if (beCondition == null) return;

            // Condition
            whereQuery.Append<int>(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);

            // The collection arguments passed here are the lists that Select and Delete replace
            // block by block before each call.
            whereQuery.Append<IntDate>(beCondition.DateOperator, "Date", beCondition.Date, beCondition.DateCollection);

            whereQuery.Append<int>(beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection);

            whereQuery.Append<int>(beCondition.BuIdOperator, "BuId", beCondition.BuId, beCondition.BuIdCollection);

            whereQuery.Append<int>(beCondition.KmkIdOperator, "KmkId", beCondition.KmkId, beCondition.KmkIdCollection);

            // Only HojoId and ShoId get a trailing 0 argument. TaxClassId, JournalClass and
            // DateClass are never filtered here, so callers that need them add their own
            // conditions, as Delete(journalClass, ...) does for JournalClass.
            whereQuery.Append<int>(beCondition.HojoIdOperator, "HojoId", beCondition.HojoId, beCondition.HojoIdCollection, 0);

            whereQuery.Append<int>(beCondition.ShoIdOperator, "ShoId", beCondition.ShoId, beCondition.ShoIdCollection, 0);

            // CombinationMode and UpdateTime get a null collection, so only their operator and
            // single value are given to the builder.
            whereQuery.Append<CombinationMode>(beCondition.CombinationModeOperator, "CombinationMode", beCondition.CombinationMode, null);

            whereQuery.Append<DateTime>(beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, null);
        }

        /// <summary>
        /// 日時発生データを検索して返します。
        /// </summary>
        /// <returns>検索した日時発生データのリスト</returns>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEDateZan> SelectCore(BEDateZanCondition beCondition, bool withUpdlock)
        {
            List<BEDateZan> list = new List<BEDateZan>();
            // Works on one condition as given, with no splitting; Select calls it once per block
            // combination.
            DateZanGateway gateway = new DateZanGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // SELECT句追加
            queryString.Append(gateway.SelectPhrase);

            // With withUpdlock, the SQL Server form of the lock hint is placed right after the
            // SELECT phrase and before WHERE. The PostgreSQL form is appended after ORDER BY
            // further down, so both positions are filled whenever withUpdlock is true.
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // WHERE句追加
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // ORDER BY句追加
            List<string> orderbyColumnNameList = new List<string>();
            // With a null condition the enum's default value stands in for OrderBy. Only
            // KmkHojoShoMgrBu adds columns; any other value leaves the list empty, and then no
            // ORDER BY is written.
            if ((beCondition != null ? beCondition.OrderBy : default(BEDateZanCondition.OrderByType))
                == BEDateZanCondition.OrderByType.KmkHojoShoMgrBu)
            {
                // デフォルトの並び順
                orderbyColumnNameList.AddRange(new string[]
                {
                    "KmkId",
                    "HojoId",
                    "ShoId", 
                    "MgrId",
                    "BuId"
                });
            }

            if (orderbyColumnNameList.Count > 0)
            {
                // All five columns share one direction. Each is rendered by
                // DatabaseFactory.GetOrderbyColumn with the same asc flag and the results are
                // joined with commas in the order KmkId, HojoId, ShoId, MgrId, BuId. asc defaults
                // to true when there is no condition.
                bool asc = (beCondition != null ? beCondition.OrderByDirection : true);
                StringBuilder orderbyPhrase = new StringBuilder();
                orderbyPhrase.Append(" ORDER BY ");
                orderbyPhrase.Append(
                    string.Join(", ", orderbyColumnNameList
                        .ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, asc))
                        .ToArray()
                        )
                    );

                queryString.Append(orderbyPhrase.ToString());
            }

            // ロックヒントを付ける
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The using block disposes the reader even if CreateFromReader throws partway. Rows
            // are added in read order, so the list follows the ORDER BY when one was added.
            using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    list.Add(CreateFromReader(reader));
                }
            }

            // With no matching rows an empty list is returned, never null.
            return list;
        }

        /// <summary>
        /// 日時発生データを検索して返します。
        /// </summary>
        /// <returns>検索した日時発生データのリスト</returns>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEDateZan> Select(BEDateZanCondition beCondition, bool withUpdlock)
        {
            // 条件無しの場合は全部取る
            if (beCondition == null)
                return this.SelectCore(beCondition, withUpdlock);

            // A non-null condition is split. The Mgr, Bu, Kmk and Sho collections are each cut
            // into blocks of at most DeleteBlockMaxCount when their operator is In. An empty
            // collection still yields one empty block, so the nested loops below always run at
            // least once.
            var result = new List<BEDateZan>();

            // 検索条件のIDコレクションを削除可能なブロック数のリストに分割し、すべての組み合わせで検索する
            var mgrIdBlockList = SplitIdCollection(beCondition.MgrIdCollection, beCondition.MgrIdOperator, DeleteBlockMaxCount);
            var buIdBlockList = SplitIdCollection(beCondition.BuIdCollection, beCondition.BuIdOperator, DeleteBlockMaxCount);
            var kmkIdBlockList = SplitIdCollection(beCondition.KmkIdCollection, beCondition.KmkIdOperator, DeleteBlockMaxCount);
            var shoIdBlockList = SplitIdCollection(beCondition.ShoIdCollection, beCondition.ShoIdOperator, DeleteBlockMaxCount);
            // One cloned condition is reused for every combination. Each loop level clears and
            // refills its own collection before going deeper, and SelectCore runs synchronously in
            // the innermost loop, so every query sees exactly the blocks of the current
            // combination.
            var cloneCondition = beCondition.Clone();
            int queryCount = 0;
            
            // Example: 900 MgrIds and 500 BuIds with In and the other collections empty give Mgr
            // blocks 400, 400, 100 and Bu blocks 400, 100. That is 3 × 2 × 1 × 1 = 6 combinations,
            // each followed by its Hojo blocks.
            mgrIdBlockList.ForEach(mgrIdBlock =>
            {
                cloneCondition.MgrIdCollection.Clear();
                cloneCondition.MgrIdCollection.AddRange(mgrIdBlock);
                buIdBlockList.ForEach(buIdBlock =>
                {
                    cloneCondition.BuIdCollection.Clear();
                    cloneCondition.BuIdCollection.AddRange(buIdBlock);
                    kmkIdBlockList.ForEach(kmkIdBlock =>
                    {
                        cloneCondition.KmkIdCollection.Clear();
                        cloneCondition.KmkIdCollection.AddRange(kmkIdBlock);
                        shoIdBlockList.ForEach(shoIdBlock =>
                        {
                            cloneCondition.ShoIdCollection.Clear();
                            cloneCondition.ShoIdCollection.AddRange(shoIdBlock);

                            // 部課・その他部課と組み合わせの総数が2000を超えるときはSqlExceptionが発生してしまう。
                            //   部課・その他部課の数を最大2000から引いて補助の分割条件を作成するようにする。

                            // 補助科目IDコレクション分割したリストを取得
                            int resultCount = cloneCondition.MgrIdCollection.Count + cloneCondition.BuIdCollection.Count +
                                               cloneCondition.KmkIdCollection.Count + cloneCondition.ShoIdCollection.Count;
                            // The Hojo block size shrinks as the other blocks fill. Four full
                            // blocks of 400 total 1600 and leave 400 Hojo ids per query; a single
                            // MgrId and nothing else leaves 1999. The Hojo list is therefore
                            // re-split from the original condition for every combination.
                            int HojoIdBlockSize = 2000 - resultCount;
                            var hojoIdBlockList = SplitIdCollection(beCondition.HojoIdCollection, beCondition.HojoIdOperator, HojoIdBlockSize);
                            hojoIdBlockList.ForEach(hojoIdBlock =>
                            {
                                // An empty Hojo block is the single block produced for an empty
                                // collection; in that case the clone's HojoIdCollection is left as
                                // it is instead of being cleared.
                                if (hojoIdBlock.Count > 0)
                                {
                                    cloneCondition.HojoIdCollection.Clear();
                                    cloneCondition.HojoIdCollection.AddRange(hojoIdBlock);
                                }
                                // queryCount counts the statements actually run, including the
                                // case where every collection was empty and a single query ran.
                                queryCount++;
                                // When withUpdlock is set, each of these sub-queries carries its
                                // own lock hint; rows are appended in the order the combinations
                                // are visited.
                                result.AddRange(SelectCore(cloneCondition, withUpdlock));

                            });

                        });

                    });
                });
            });

            // 複数のブロックに対する検索の場合、あらためて条件設定された順にソートする
            if (mgrIdBlockList.Count > 1 || buIdBlockList.Count > 1 || kmkIdBlockList.Count > 1 || shoIdBlockList.Count > 1 || queryCount > 1)
            {
                var orderByType = beCondition != null ? beCondition.OrderBy : default(BEDateZanCondition.OrderByType);
                var ascending = beCondition != null ? beCondition.OrderByDirection : true;
                // Each sub-query only orders its own block, so the concatenated list is sorted
                // again in memory. A single query skips this because SelectCore's ORDER BY already
                // applies.
                result = OrederBy(result, orderByType, ascending);
            }

            // Duplicates cannot arise from the splitting, since each id falls into exactly one In
            // block per collection.
            return result;
        }

        /// <summary>
        /// Re-applies the KmkHojoShoMgrBu order in memory to rows gathered from several queries.
        /// Any other order type returns the list unchanged, in the order it was gathered.
        /// </summary>
        private static List<BEDateZan> OrederBy(List<BEDateZan> collection, BEDateZanCondition.OrderByType orderByType, bool ascending)
        {
            if (orderByType == BEDateZanCondition.OrderByType.KmkHojoShoMgrBu)
            {
                // Enumerable.OrderBy is a stable sort, so sorting by the least significant key
                // first (BuId) and the most significant last (KmkId) leaves KmkId as the primary
                // key, with ties broken by HojoId, ShoId, MgrId and BuId, matching the SQL ORDER
                // BY. Example: rows (Kmk 2, Bu 1) and (Kmk 1, Bu 5) end with Kmk 1 first despite
                // its larger BuId.
                if (ascending)
                {
                    // デフォルトの並び順
                    return collection
                        .OrderBy((entity) => entity.BuId)
                        .OrderBy((entity) => entity.MgrId)
                        .OrderBy((entity) => entity.ShoId)
                        .OrderBy((entity) => entity.HojoId)
                        .OrderBy((entity) => entity.KmkId)
                        .ToList();
                }

                // The descending branch repeats the same stable chain with OrderByDescending,
                // giving KmkId descending first and then each lower key descending.
                return collection
                    .OrderByDescending((entity) => entity.BuId)
                    .OrderByDescending((entity) => entity.MgrId)
                    .OrderByDescending((entity) => entity.ShoId)
                    .OrderByDescending((entity) => entity.HojoId)
                    .OrderByDescending((entity) => entity.KmkId)
                    .ToList();
            }
            // Returns the same list instance the caller passed.
            return collection;
        }

        #endregion
        
        #region 削除

        /// <summary>
        /// 補助ごとの残高データを削除します。
        /// 内部処理です
        /// </summary>
        /// <param name="beCondition">補助の削除条件</param>
        /// <param name="onlyFor0Yen">金額がゼロの条件	</param>
        /// <returns>削除した件数</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        private int DeleteCore(BEDateZanCondition beCondition, bool onlyFor0Yen)
        {
            // Delete calls this for each block combination. It splits only the Id collection, in
            // blocks of 2000, sends one DELETE per Id block and sums the affected row counts.
            DateZanGateway gateway = new DateZanGateway();

            // IDコレクション分割したリストを取得
            List<List<int>> idBlockList = this.SplitIdCollection(beCondition.IdCollection, beCondition.IdOperator, 2000);

            // Works on its own Clone of the condition it receives, so replacing IdCollection here
            // happens on that clone.
            BEDateZanCondition cloneCondition = beCondition.Clone();

            int deletedCount = 0;
            idBlockList.ForEach(idBlock =>
            {
                // An empty Id block means the condition has no Id filter; the clone's IdCollection
                // is then left as is, and one statement runs with the other conditions alone.
                if (idBlock.Count > 0)
                {
                    cloneCondition.IdCollection.Clear();
                    cloneCondition.IdCollection.AddRange(idBlock);
                }

                // A fresh builder for each block keeps the parameters of one statement out of the
                // next.
                StringBuilder queryString = new StringBuilder();
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

                queryString.Append("DELETE FROM DateZan");
                
                if (beCondition != null)
                {
                    AppendWherePhrase(whereQuery, cloneCondition);
                }

                // onlyFor0Yen narrows the delete to rows whose four money columns all equal zero.
                // These equality conditions follow the condition's own filters, and rows with any
                // non-zero amount are kept.
                if (onlyFor0Yen)
                {
                    whereQuery.Append<decimal>("DrMoney", decimal.Zero);
                    whereQuery.Append<decimal>("CrMoney", decimal.Zero);
                    whereQuery.Append<decimal>("DrTaxMoney", decimal.Zero);
                    whereQuery.Append<decimal>("CrTaxMoney", decimal.Zero);
                }

                // deletedCount is captured by the lambda and summed across blocks. Example: 4500
                // Ids with In give blocks 2000, 2000 and 500, so three statements run.
                deletedCount += gateway.ExecuteCommand(queryString, whereQuery.Parameters);
            });
            
            // The total is the sum of the per-statement counts the gateway reports.
            return deletedCount;
        }
        
        /// <summary>
        /// 補助ごとの残高データを削除します。
        /// </summary>
        /// <param name="beCondition">補助の削除条件</param>
        /// <param name="onlyFor0Yen">金額がゼロの条件	</param>
        /// <returns>削除した件数</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BEDateZanCondition beCondition, bool onlyFor0Yen)
        {
            // 補助科目IDコレクションを分割したリストを条件毎に作成

            // 検索条件のIDコレクションを削除可能なブロック数のリストに分割
            List<List<int>> mgrIdBlockList = this.SplitIdCollection(beCondition.MgrIdCollection, beCondition.MgrIdOperator, DeleteBlockMaxCount);
            List<List<int>> buIdBlockList = this.SplitIdCollection(beCondition.BuIdCollection, beCondition.BuIdOperator, DeleteBlockMaxCount);
            List<List<int>> kmkIdBlockList = this.SplitIdCollection(beCondition.KmkIdCollection, beCondition.KmkIdOperator, DeleteBlockMaxCount);
            List<List<int>> shoIdBlockList = this.SplitIdCollection(beCondition.ShoIdCollection, beCondition.ShoIdOperator, DeleteBlockMaxCount);

            // The nesting mirrors Select. Each Mgr, Bu, Kmk and Sho block combination is set on
            // one reused clone, then every Hojo block for that combination goes to DeleteCore,
            // which may split further by Id.
            int deletedCount = 0;

            BEDateZanCondition cloneCondition = beCondition.Clone();

            // 部課・収支科目・その他部課で削除を可能な数ごとにループして削除
            mgrIdBlockList.ForEach(mgrIdBlock =>
            {
                cloneCondition.MgrIdCollection.Clear();
                cloneCondition.MgrIdCollection.AddRange(mgrIdBlock);

                buIdBlockList.ForEach(buIdBlock =>
                {
                    cloneCondition.BuIdCollection.Clear();
                    cloneCondition.BuIdCollection.AddRange(buIdBlock);

                    kmkIdBlockList.ForEach(kmkIdBlock =>
                    {
                        cloneCondition.KmkIdCollection.Clear();
                        cloneCondition.KmkIdCollection.AddRange(kmkIdBlock);

                        // 部課・その他部課と組み合わせの総数が2000を超えるときはSqlExceptionが発生してしまう。
                        // 　収支科目の数を最大2000から引いて補助の分割条件を作成するようにする。

                        shoIdBlockList.ForEach(shoIdBlock =>
                        {
                            cloneCondition.ShoIdCollection.Clear();
                            cloneCondition.ShoIdCollection.AddRange(shoIdBlock);

                            // 部課・収支科目数をカウントする。
                            int resultCount = cloneCondition.MgrIdCollection.Count +
                                              cloneCondition.BuIdCollection.Count +
                                              cloneCondition.KmkIdCollection.Count +
                                              cloneCondition.ShoIdCollection.Count;

                            // 補助科目IDコレクション分割したリストを取得
                            int HojoIdBlockSize = 2000 - resultCount;
                            // Example: Mgr 400, Bu 10, Kmk 1 and Sho 0 give a total of 411, so
                            // each Hojo block holds up to 2000 − 411 = 1589 ids. 3000 Hojo ids
                            // with In then become blocks of 1589 and 1411.
                            List<List<int>> hojoIdBlockList = this.SplitIdCollection(beCondition.HojoIdCollection, beCondition.HojoIdOperator, HojoIdBlockSize);

                            hojoIdBlockList.ForEach(hojoIdBlock =>
                            {
                                if (hojoIdBlock.Count > 0)
                                {
                                    cloneCondition.HojoIdCollection.Clear();
                                    cloneCondition.HojoIdCollection.AddRange(hojoIdBlock);
                                }

                                // deletedCount accumulates DeleteCore's sum for every combination
                                // and Hojo block, so the result counts rows across all statements.
                                deletedCount += DeleteCore(cloneCondition, onlyFor0Yen);
                            });
                        });
                    });
                });
            });

            // When every collection is empty, exactly one DeleteCore call runs with the
            // condition's remaining filters.
            return deletedCount;
        }

        /// <summary>
        /// 検索条件となるIDのコレクションを最大数に従って分割したリストに変換します。
        /// </summary>
        /// <param name="ids">検索するIDのコレクション</param>
        /// <param name="targetIdOperator">IDの検索条件</param>
        /// <returns>分割したIDリスト</returns>
        private List<List<int>> SplitIdCollection(List<int> ids, WhereQueryOperator targetIdOperator, int blockMaxCount)
        {
            List<List<int>> result = new List<List<int>>();

            // ids must not be null. An empty list yields a list holding one empty block rather
            // than an empty list, so every caller's ForEach still runs once and issues its
            // statement without that filter.
            if (ids.Count <= 0)
            {
                result.Add(new List<int>());       // ０件の空リストを渡す
                return result;
            }

            // Only IN lists are split; for any other operator, NOT IN included (a split NOT IN
            // would let each block take the ids the other blocks exclude), the whole collection is
            // passed through as a single block, whatever its size.
            if (targetIdOperator == WhereQueryOperator.In)
            {
                // The In branch needs blockMaxCount above zero, because each pass advances i by
                // forCount. Example: 900 ids with a maximum of 400 give GetRange(0, 400),
                // GetRange(400, 400) and then GetRange(800, 100), since restCount 100 ≤ 400.
                for (int i = 0; i < ids.Count;)
                {
                    int restCount = ids.Count - i;
                    int forCount = (restCount <= blockMaxCount) ? restCount : blockMaxCount;

                    result.Add(ids.GetRange(i, forCount));

                    i += forCount;
                }
            }
            else
            {
                // Here the single block is the caller's own list instance, while GetRange above
                // produces new lists.
                result.Add(ids);
            }

            // The blocks together hold every id exactly once and in the original order.
            return result;
        }

        /// <summary>
        /// 日時発生データを削除します。
        /// </summary>
        /// <param name="journalClass">伝票区分</param>
        /// <param name="buIdCollection">部課IDコレクション</param>
        /// <returns>削除した件数</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(JournalClass journalClass, IEnumerable<int> buIdCollection)
        {
            DateZanGateway gateway = new DateZanGateway();

            // The enumerable is enumerated once into a list so SplitIdCollection can count and
            // slice it.
            var buIds = buIdCollection.ToList();

            var buIdBlockList = this.SplitIdCollection(
                buIds, WhereQueryOperator.In, DADateZan.DeleteBlockMaxCount);

            int deletedCount = 0;

            buIdBlockList.ForEach(buIdBlock =>
            {
                // An empty buIdCollection produces only the single empty block, which is skipped.
                // No DELETE then runs and 0 is returned, so an empty list never removes every row
                // of the journal class.
                if (buIdBlock.Count <= 0)
                    return;

                // A new condition carries just the current Bu block with the In operator;
                // AppendWherePhrase adds it after the JournalClass condition.
                var backupCondition = new BEDateZanCondition();
                backupCondition.BuIdCollection = buIdBlock;
                backupCondition.BuIdOperator = WhereQueryOperator.In;

                StringBuilder queryString = new StringBuilder();
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

                queryString.Append("DELETE FROM DateZan");

                whereQuery.Append<JournalClass>("JournalClass", journalClass);
                AppendWherePhrase(whereQuery, backupCondition);

                // Each block runs its own DELETE with the same journalClass, and the counts are
                // summed.
                deletedCount += gateway.ExecuteCommand(queryString, whereQuery.Parameters);
            });

            return deletedCount;
        }

        #endregion

        #region INSERT文

        /// <summary>
        /// 日時発生データを一括登録します。
        /// </summary>
        /// <param name="beInsertList">BEDateZanのリスト</param>
        /// <returns>登録したBEDateZanのリスト</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEDateZan> BatchInsert(List<BEDateZan> beInsertList, out int insertedCount)
        {
            // Null or empty input returns a new empty list and reserves no ids. Otherwise the
            // caller's list itself is returned, with Id and UpdateTime written into each element.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                insertedCount = 0;
                return new List<BEDateZan>();
            }

            int id;
            DateTime dateTime;
            int insertCount = 0;

            Database database;

            DateZanGateway gateway = new DateZanGateway();

            database = new Database();

            // 日時発生データＩＤ採番
            DAIdGenerator generator = new DAIdGenerator();
            // generator.New reserves beInsertList.Count ids for the table, and its result is used
            // as the first of them. The loop hands them out consecutively: a start of 501 for
            // three rows gives 501, 502 and 503.
            id = generator.New(DateZanGateway.Define.TABLE_NAME, beInsertList.Count);

            // 空の更新日時を現在の日時で設定する
            // バルク登録の場合（= insertBlockSize が BatchInsertMaxCount を超えている場合）に
            // 毎行設定するとタイミングによってデータベースの更新日時が変化してしまい、ソート順が安定しない
            // データベースで関数（CURRENT_TIMESTAMP）を使って設定するとログのパラメータ値が抑止されない
            dateTime = DateTime.Now;

            // インサートのクエリを作成
            InsertCommandBuilder builder = new InsertCommandBuilder(gateway.TableName);
            // The column order registered here fixes the positional order of the values passed to
            // ExecutePreparedCommand in the loop, so the two lists must stay aligned column for
            // column. The money columns use DbType.Currency.
            builder.Append("Id", DbType.Int32);
            builder.Append("Date", DbType.Int32);
            builder.Append("JournalClass", DbType.Int16);
            builder.Append("DateClass", DbType.Int32);
            builder.Append("MgrId", DbType.Int32);
            builder.Append("BuId", DbType.Int32);
            builder.Append("KmkId", DbType.Int32);
            builder.Append("HojoId", DbType.Int32);
            builder.Append("ShoId", DbType.Int32);
            builder.Append("TaxClassId", DbType.Int32);
            builder.Append("DrMoney", DbType.Currency);
            builder.Append("CrMoney", DbType.Currency);
            builder.Append("DrTaxMoney", DbType.Currency);
            builder.Append("CrTaxMoney", DbType.Currency);
            builder.Append("CombinationMode", DbType.Int16);
            builder.Append("UpdateTime", DbType.DateTime);

            // The statement is prepared once from the builder's text and parameter array and then
            // executed for each row with new values.
            database.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());

            insertCount = 0;

            foreach (BEDateZan beInsert in beInsertList)
            {
                // Ids are assigned in list order, and every row gets the one timestamp captured
                // before the loop.
                beInsert.Id = id++;
                beInsert.UpdateTime = dateTime;

                // バルクインサート実行
                insertCount += database.ExecutePreparedCommand(
                    beInsert.Id,
                    (int)beInsert.Date,
                    (short)beInsert.JournalClass,
                    beInsert.DateClass,
                    TableGateway.ToDBInt(beInsert.MgrId),
                    TableGateway.ToDBInt(beInsert.BuId),
                    beInsert.KmkId,
                    TableGateway.ToDBInt(beInsert.HojoId),
                    TableGateway.ToDBInt(beInsert.ShoId),
                    TableGateway.ToDBInt(beInsert.TaxClassId),
                    beInsert.DrMoney,
                    beInsert.CrMoney,
                    beInsert.DrTaxMoney,
                    beInsert.CrTaxMoney,
                    (short)beInsert.CombinationMode,
                    TableGateway.ToDBDateTime(beInsert.UpdateTime));
            }

            // まだ未登録のインサートが残っていたら、ここで登録する
            insertCount += database.ExecuteBufferingPreparedCommand();

            // Called after the final flush, once no more executions are needed.
            database.ClearPreparedCommand();

            insertedCount = insertCount;
            // insertedCount is the reported total, which need not be checked against the list
            // length here.
            return beInsertList;
        }


        /// <summary>
        /// 日時発生集計DB Viewを削除する
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual void DropCalculateDateZanView()
        {
            Database db = new Database();

            // ビュー削除
            StringBuilder queryString = new StringBuilder();
            // The IF EXISTS guard looks the name up in dbo.sysobjects, so the DROP runs only when
            // the view exists and the call does nothing otherwise. CreateCalculateDateZanView
            // issues a plain CREATE VIEW, which fails while a view of that name remains, so this
            // must run first in that case.
            queryString.AppendFormat("IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[{0}]'))",
                CalcurateDateZanViewName);
            queryString.AppendLine();
            queryString.AppendFormat("DROP View [dbo].[{0}]", CalcurateDateZanViewName);
            db.ExecuteCommand(queryString.ToString());
        }
        

        /// <summary>
        /// 日時発生データを消去する
        /// </summary>
        /// <param name="fromDate">開始日付</param>
        /// <param name="toDate">終了日付</param>
        /// <returns>消去した件数</returns>
        [MethodException(ExceptionVerbType.Erase)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int EraseDateZan(IntDate fromDate, IntDate toDate)
        {
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // 通常伝票の指定期間の日時発生データを消去する
            queryString.AppendFormat("DELETE FROM {0}", DateZanGateway.Define.TABLE_NAME);

            // Only rows with JournalClass Normal and CombinationMode Normal inside the date range
            // are removed; other journal classes and combined rows stay. The Between bounds are
            // passed as the two-element list (fromDate first, toDate second), and IntDate.Empty
            // fills the single-value slot.
            whereQuery.Append<JournalClass>(WhereQueryOperator.Equal,
                DateZanGateway.Define.COLUMN_NAME_JournalClass,
                JournalClass.Normal);

            whereQuery.Append<IntDate>(WhereQueryOperator.Between,
                DateZanGateway.Define.COLUMN_NAME_Date,
                IntDate.Empty,
                new List<IntDate>(new IntDate[] { fromDate, toDate }));

            whereQuery.Append<CombinationMode>(WhereQueryOperator.Equal,
                DateZanGateway.Define.COLUMN_NAME_CombinationMode,
                CombinationMode.Normal);

            //クエリの実行
            Database db = new Database();
            // Runs on a plain Database with the builder's parameters turned into an array, and
            // returns the affected row count.
            return db.ExecuteCommand(queryString.ToString(), whereQuery.Parameters.ToArray());
        }

        #endregion

        #region 日時発生集計

        /// <summary>
        /// 日時発生集計DB Viewの集計後の件数を取得する
        /// </summary>
        /// <returns>件数</returns>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        private int SelectCountOfCalculateDateZanView()
        {
            Database db = new Database();
            // Counts the groups the view yields under the same nine-column GROUP BY that
            // InsertDateZanForCalclateDateZanView uses, so the count equals the number of rows
            // that insert writes. The ROW_NUMBER column only gives the subquery something to
            // count.
            string query = string.Format("Select count(Id) " + 
                "FROM (SELECT ROW_NUMBER() OVER (ORDER BY Date ASC) Id FROM {0} " +
                "Group By Date, JournalClass, DateClass, MgrId, BuId, KmkId, HojoId, ShoId, TaxClassId) " + 
                "AS RefreshDateZan", 
                CalcurateDateZanViewName);

            // The scalar is unboxed straight to int, so the count must come back as an int-typed
            // value.
            return (int)db.ExecuteScalar(query);
        }

        /// <summary>
        /// 日時発生集計DB Viewから日時発生DBにインサートする
        /// </summary>
        /// <returns>登録した件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int InsertDateZanForCalclateDateZanView()
        {
            // 件数取得
            int count = SelectCountOfCalculateDateZanView();
            // With no groups the method returns before reserving ids, so an empty period uses
            // none.
            if (count == 0)
            {
                return 0;
            }

            // 日時発生ID採番
            DAIdGenerator generator = new DAIdGenerator();
            // count ids are reserved starting at num. The INSERT numbers the groups with
            // ROW_NUMBER ordered by Date and adds num − 1, so num 1000 with three groups gives ids
            // 1000, 1001 and 1002.
            int num = generator.New(DateZanGateway.Define.TABLE_NAME, count);
            Database db = new Database();
            
            StringBuilder queryString = new StringBuilder();
            IDbDataParameter Id = DatabaseFactory.CreateParameter("@Id", DbType.Int32, num);

            // 採番した先頭IDから連番を振って集計結果を登録する
            queryString.Append("INSERT INTO DateZan ");
            // The format writes the parameter name @Id into the SQL, and the value arrives through
            // the Id parameter. Amounts are summed per group, CombinationMode is fixed at 0 and
            // UpdateTime comes from the database clock. The INSERT has no column list, so the
            // select order must match DateZan's column order.
            queryString.AppendFormat("Select ROW_NUMBER() OVER (ORDER BY Date ASC) - 1 + {0} Id, " +
                "Date, JournalClass, DateClass, MgrId, BuId, KmkId, HojoId, ShoId, TaxClassId, " +
                "SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney, " +
                "0 AS CombinationMode, CURRENT_TIMESTAMP AS UpdateTime From {1} ",
                    "@Id",
                    CalcurateDateZanViewName);
            queryString.Append("Group By Date, JournalClass, DateClass, MgrId, BuId, KmkId, HojoId, ShoId, TaxClassId ");
            // Returns the inserted row count reported by ExecuteCommand.
            return db.ExecuteCommand(queryString.ToString(), new IDbDataParameter[] { Id });
        }

        /// <summary>
        /// 対象の科目IDが資金仕訳の各科目IDと一致するものを
        /// 除外するクエリを作成
        /// </summary>
        /// <param name="targetName">比較する科目IDの列名</param>
        /// <returns>条件句</returns>
        private static string CreateWherePhrase_NotEqualJournalShikinKmkId(string targetName)
        {
            // Builds ten AND clauses, one per JournalShikin column, each true when that column is
            // NULL or differs from targetName. For JournalData.KmkId 50 with ShikinKmkId 50 the
            // row is excluded; with ShikinKmkId NULL it passes, because a plain <> against NULL
            // would be unknown and drop the row.
            string patternPhrase = "AND ({0} IS NULL OR " + targetName + " <> {0})";
            StringBuilder queryString = new StringBuilder();
            queryString.AppendFormat(patternPhrase, "JournalShikin.ShikinKmkId");
            queryString.AppendFormat(patternPhrase, "JournalShikin.TaxShikinKmkId");
            queryString.AppendFormat(patternPhrase, "JournalShikin.CfDirectKmkId");
            queryString.AppendFormat(patternPhrase, "JournalShikin.CfDirectTaxKmkId");
            queryString.AppendFormat(patternPhrase, "JournalShikin.CfIndirectKmkId");
            queryString.AppendFormat(patternPhrase, "JournalShikin.CfIndirectTaxKmkId");
            queryString.AppendFormat(patternPhrase, "JournalShikin.CfAdjustmentKmkId");
            queryString.AppendFormat(patternPhrase, "JournalShikin.ShomiId");
            queryString.AppendFormat(patternPhrase, "JournalShikin.KikinId");
            queryString.AppendFormat(patternPhrase, "JournalShikin.SubKikinId");
            // Every clause begins with AND, so the caller must already have an open WHERE.
            return queryString.ToString();
        }

        /// <summary>
        /// 日時発生集計用DB Viewを作成する
        /// </summary>
        /// <param name="fromDate">開始日付</param>
        /// <param name="toDate">終了日付</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual void CreateCalculateDateZanView(IntDate fromDate, IntDate toDate)
        {
            Database db = new Database();
            StringBuilder queryString = new StringBuilder();

            // 作成
            queryString = new StringBuilder();
            queryString.AppendFormat("CREATE VIEW {0} (Date, JournalClass, DateClass, MgrId, BuId, KmkId, HojoId, ShoId, TaxClassId, DrMoney, CrMoney, DrTaxMoney, CrTaxMoney) ",
                                            CalcurateDateZanViewName);
            queryString.Append("AS ");
            // Dates and enum values are formatted into the SQL text. Every SELECT below repeats
            // the same date range, the Registered state filter and either the Dr or the Cr mode.
            int from = (int)fromDate;
            int to = (int)toDate;
            int state_0 = (int)JournalState.Registered;
            int drCrMode_1 = (int)DrCrMode.Dr;
            int drCrMode_2 = (int)DrCrMode.Cr;

            ////////////////// 本則科目対象 ////////////////

            // プラス側
            queryString.Append("SELECT JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalData.KmkId, JournalData.HojoId, JournalData.ShoId, JournalData.TaxClassId, " +
                "Sum(JournalData.Money) AS DrMoney, 0 AS CrMoney, Sum(JournalData.TaxMoney) AS DrTaxMoney, 0 AS CrTaxMoney " +
                "From JournalHeader, JournalData, JournalShikin ");
            // Each section comes as a pair. The Dr rows put their sums in DrMoney and DrTaxMoney
            // with zeros on the Cr side, and the Cr rows do the reverse, so the later SUM per key
            // combines both sides into one row.
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_1);
            queryString.Append("AND JournalData.HeaderId  = JournalShikin.HeaderId ");
            queryString.Append("AND JournalData.LineNumber = JournalShikin.LineNumber ");
            queryString.Append("AND JournalData.DrCrMode = JournalShikin.DrCrMode ");
            queryString.Append("AND JournalData.KmkId IS NOT NULL ");
            // Rows whose KmkId matches any of the ten JournalShikin ids are left out of this
            // section, and KmkId must be non-null.
            queryString.Append(CreateWherePhrase_NotEqualJournalShikinKmkId("JournalData.KmkId"));
            queryString.Append("GROUP BY Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalData.KmkId, JournalData.HojoId, JournalData.ShoId, JournalData.TaxClassId ");
            // UNION ALL keeps duplicate rows, so identical groups from different sections are all
            // added later rather than merged.
            queryString.Append("UNION ALL ");

            // マイナス側
            queryString.Append("SELECT JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalData.KmkId, JournalData.HojoId, JournalData.ShoId, JournalData.TaxClassId, " +
                "0 AS DrMoney, Sum(JournalData.Money) AS CrMoney, 0 AS DrTaxMoney, Sum(JournalData.TaxMoney) AS CrTaxMoney " +
                "From JournalHeader, JournalData, JournalShikin ");
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_2);
            queryString.Append("AND JournalData.HeaderId  = JournalShikin.HeaderId ");
            queryString.Append("AND JournalData.LineNumber = JournalShikin.LineNumber ");
            queryString.Append("AND JournalData.DrCrMode = JournalShikin.DrCrMode ");
            queryString.Append("AND JournalData.KmkId IS NOT NULL ");
            queryString.Append(CreateWherePhrase_NotEqualJournalShikinKmkId("JournalData.KmkId"));
            queryString.Append("GROUP BY Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalData.KmkId, JournalData.HojoId, JournalData.ShoId, JournalData.TaxClassId ");
            queryString.Append("UNION ALL ");

            //////////////////消費税科目対象////////////////

            // プラス側
            queryString.Append("Select JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalData.TaxKmkId, NULL AS HojoId, NULL AS ShoId, JournalData.TaxClassId, " +
                "Sum(JournalData.TaxMoney) AS DrMoney, 0 AS CrMoney, Sum(JournalData.TaxMoney) * -1 AS DrTaxMoney, 0 AS CrTaxMoney " +
                "From JournalHeader, JournalData ");
            // The tax sections need no JournalShikin join. They use TaxKmkId as the account with
            // null Hojo and Sho, put the tax sum in the money column and its negation in the tax
            // column, and skip zero tax. A Dr line with TaxMoney 80 gives DrMoney 80 and
            // DrTaxMoney −80.
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_1);
            queryString.Append("AND JournalData.TaxKmkId IS NOT NULL ");
            queryString.Append("AND JournalData.TaxMoney != 0 ");
            queryString.Append("GROUP BY JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalData.TaxKmkId, JournalData.TaxClassId ");
            queryString.Append("UNION ALL ");

            // マイナス側
            queryString.Append("Select JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalData.TaxKmkId, NULL AS HojoId, NULL AS ShoId, JournalData.TaxClassId, " +
                "0 AS DrMoney, Sum(JournalData.TaxMoney) AS CrMoney, 0 AS DrTaxMoney, Sum(JournalData.TaxMoney) * -1 AS CrTaxMoney " +
                "From JournalHeader, JournalData ");
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_2);
            queryString.Append("AND JournalData.TaxKmkId IS NOT NULL ");
            queryString.Append("AND JournalData.TaxMoney != 0 ");
            queryString.Append("GROUP BY JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalData.TaxKmkId, JournalData.TaxClassId ");
            queryString.Append("UNION ALL ");

            //////////////////補助科目対象：部課降り替え有////////////////

            // プラス側
            queryString.Append("SELECT JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.ShikinKmkId, JournalShikin.ShikinCyuId, JournalShikin.ShikinShoId, JournalData.TaxClassId, " +
                "Sum(JournalData.Money) AS DrMoney, 0 AS CrMoney, Sum(JournalData.TaxMoney) AS DrTaxMoney, 0 AS CrTaxMoney " +
                "From JournalHeader, JournalData, JournalShikin ");
            // These sections take account, Hojo and Sho from JournalShikin instead of JournalData.
            // They apply only to lines whose ShikinReplaceClass equals ReplaceClass.Replace and
            // that have a ShikinKmkId.
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_1);
            queryString.Append("AND JournalData.HeaderId  = JournalShikin.HeaderId ");
            queryString.Append("AND JournalData.LineNumber = JournalShikin.LineNumber ");
            queryString.Append("AND JournalData.DrCrMode = JournalShikin.DrCrMode ");
            queryString.AppendFormat("AND JournalShikin.ShikinReplaceClass = {0} ", (int)ReplaceClass.Replace);
            queryString.Append("AND JournalShikin.ShikinKmkId IS NOT NULL ");
            queryString.Append("GROUP BY Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.ShikinKmkId, JournalShikin.ShikinCyuId, JournalShikin.ShikinShoId, JournalData.TaxClassId ");
            queryString.Append("UNION ALL ");

            // マイナス側
            queryString.Append("SELECT JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.ShikinKmkId, JournalShikin.ShikinCyuId, JournalShikin.ShikinShoId, JournalData.TaxClassId, " +
                "0 AS DrMoney, Sum(JournalData.Money) AS CrMoney, 0 AS DrTaxMoney, Sum(JournalData.TaxMoney) AS CrTaxMoney " +
                "From JournalHeader, JournalData, JournalShikin ");
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_2);
            queryString.Append("AND JournalData.HeaderId  = JournalShikin.HeaderId ");
            queryString.Append("AND JournalData.LineNumber = JournalShikin.LineNumber ");
            queryString.Append("AND JournalData.DrCrMode = JournalShikin.DrCrMode ");
            queryString.AppendFormat("AND JournalShikin.ShikinReplaceClass = {0} ", (int)ReplaceClass.Replace);
            queryString.Append("AND JournalShikin.ShikinKmkId IS NOT NULL ");
            queryString.Append("GROUP BY Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.ShikinKmkId, JournalShikin.ShikinCyuId, JournalShikin.ShikinShoId, JournalData.TaxClassId ");
            queryString.Append("UNION ALL ");

            //////////////////補助科目対象：消費税科目用で部課降り替え有////////////////

            // プラス側
            queryString.Append("Select JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.TaxShikinKmkId, JournalShikin.TaxShikinCyuId, JournalShikin.TaxShikinShoId, JournalData.TaxClassId, " +
                "Sum(JournalData.TaxMoney) AS DrMoney, 0 AS CrMoney, Sum(JournalData.TaxMoney) * -1 AS DrTaxMoney, 0 AS CrTaxMoney " +
                "From JournalHeader, JournalData, JournalShikin ");
            // Same filter as the replacement section but for the tax side: the TaxShikin columns
            // supply account, Hojo and Sho, and the negated tax column works as in the plain tax
            // sections.
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_1);
            queryString.Append("AND JournalData.HeaderId  = JournalShikin.HeaderId ");
            queryString.Append("AND JournalData.LineNumber = JournalShikin.LineNumber ");
            queryString.Append("AND JournalData.DrCrMode = JournalShikin.DrCrMode ");
            queryString.AppendFormat("AND JournalShikin.ShikinReplaceClass = {0} ", (int)ReplaceClass.Replace);
            queryString.Append("AND JournalShikin.TaxShikinKmkId IS NOT NULL ");
            queryString.Append("AND JournalData.TaxMoney != 0 ");
            queryString.Append("GROUP BY JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.TaxShikinKmkId, JournalShikin.TaxShikinCyuId, JournalShikin.TaxShikinShoId, JournalData.TaxClassId ");
            queryString.Append("UNION ALL ");

            // マイナス側
            queryString.Append("Select JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.TaxShikinKmkId, JournalShikin.TaxShikinCyuId, JournalShikin.TaxShikinShoId, JournalData.TaxClassId, " +
                "0 AS DrMoney, Sum(JournalData.TaxMoney) AS CrMoney, 0 AS DrTaxMoney, Sum(JournalData.TaxMoney) * -1 AS CrTaxMoney " +
                "From JournalHeader, JournalData, JournalShikin ");
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_2);
            queryString.Append("AND JournalData.HeaderId  = JournalShikin.HeaderId ");
            queryString.Append("AND JournalData.LineNumber = JournalShikin.LineNumber ");
            queryString.Append("AND JournalData.DrCrMode = JournalShikin.DrCrMode ");
            queryString.AppendFormat("AND JournalShikin.ShikinReplaceClass = {0} ", (int)ReplaceClass.Replace);
            queryString.Append("AND JournalShikin.TaxShikinKmkId IS NOT NULL ");
            queryString.Append("AND JournalData.TaxMoney != 0 ");
            queryString.Append("GROUP BY JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.TaxShikinKmkId, JournalShikin.TaxShikinCyuId, JournalShikin.TaxShikinShoId, JournalData.TaxClassId ");
            queryString.Append("UNION ALL ");

            //////////////////補助科目対象：ShomiId////////////////

            // プラス側
            queryString.Append("SELECT JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.ShomiId, NULL AS HojoId, NULL AS ShoId, JournalData.TaxClassId, " +
                "Sum(JournalData.Money) AS DrMoney, 0 AS CrMoney, Sum(JournalData.TaxMoney) AS DrTaxMoney, 0 AS CrTaxMoney " +
                "From JournalHeader, JournalData, JournalShikin ");
            // The ShomiId and KikinId sections below use that id as the account with null Hojo and
            // Sho, grouped without any JournalData account column.
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_1);
            queryString.Append("AND JournalData.HeaderId  = JournalShikin.HeaderId ");
            queryString.Append("AND JournalData.LineNumber = JournalShikin.LineNumber ");
            queryString.Append("AND JournalData.DrCrMode = JournalShikin.DrCrMode ");
            queryString.Append("AND JournalShikin.ShomiId IS NOT NULL ");
            queryString.Append("GROUP BY Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.ShomiId, JournalData.TaxClassId ");
            queryString.Append("UNION ALL ");

            // マイナス側
            queryString.Append("SELECT JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.ShomiId, NULL AS HojoId, NULL AS ShoId, JournalData.TaxClassId, " +
                "0 AS DrMoney, Sum(JournalData.Money) AS CrMoney, 0 AS DrTaxMoney, Sum(JournalData.TaxMoney) AS CrTaxMoney " +
                "From JournalHeader, JournalData, JournalShikin ");
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_2);
            queryString.Append("AND JournalData.HeaderId  = JournalShikin.HeaderId ");
            queryString.Append("AND JournalData.LineNumber = JournalShikin.LineNumber ");
            queryString.Append("AND JournalData.DrCrMode = JournalShikin.DrCrMode ");
            queryString.Append("AND JournalShikin.ShomiId IS NOT NULL ");
            queryString.Append("GROUP BY Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.ShomiId, JournalData.TaxClassId ");
            queryString.Append("UNION ALL ");

            //////////////////補助科目対象：KikinId////////////////

            // プラス側
            queryString.Append("SELECT JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.KikinId, NULL AS HojoId, NULL AS ShoId, JournalData.TaxClassId, " +
                "Sum(JournalData.Money) AS DrMoney, 0 AS CrMoney, Sum(JournalData.TaxMoney) AS DrTaxMoney, 0 AS CrTaxMoney " +
                "From JournalHeader, JournalData, JournalShikin ");
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_1);
            queryString.Append("AND JournalData.HeaderId  = JournalShikin.HeaderId ");
            queryString.Append("AND JournalData.LineNumber = JournalShikin.LineNumber ");
            queryString.Append("AND JournalData.DrCrMode = JournalShikin.DrCrMode ");
            queryString.Append("AND JournalShikin.KikinId IS NOT NULL ");
            queryString.Append("GROUP BY Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.KikinId, JournalData.TaxClassId ");
            queryString.Append("UNION ALL ");

            // マイナス側
            queryString.Append("SELECT JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.KikinId, NULL AS HojoId, NULL AS ShoId, JournalData.TaxClassId, " +
                "0 AS DrMoney, Sum(JournalData.Money) AS CrMoney, 0 AS DrTaxMoney, Sum(JournalData.TaxMoney) AS CrTaxMoney " +
                "From JournalHeader, JournalData, JournalShikin ");
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_2);
            queryString.Append("AND JournalData.HeaderId  = JournalShikin.HeaderId ");
            queryString.Append("AND JournalData.LineNumber = JournalShikin.LineNumber ");
            queryString.Append("AND JournalData.DrCrMode = JournalShikin.DrCrMode ");
            queryString.Append("AND JournalShikin.KikinId IS NOT NULL ");
            queryString.Append("GROUP BY Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.KikinId, JournalData.TaxClassId ");
            queryString.Append("UNION ALL ");

            //////////////////補助科目対象：SubKikinId////////////////

            queryString.Append("SELECT JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.SubKikinId, NULL AS HojoId, NULL AS ShoId, JournalData.TaxClassId, " +
                "0 AS DrMoney, Sum(JournalData.Money) AS CrMoney, 0 AS DrTaxMoney, Sum(JournalData.TaxMoney) AS CrTaxMoney " +
                "From JournalHeader, JournalData, JournalShikin ");
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_1);
            queryString.Append("AND JournalData.HeaderId  = JournalShikin.HeaderId ");
            queryString.Append("AND JournalData.LineNumber = JournalShikin.LineNumber ");
            queryString.Append("AND JournalData.DrCrMode = JournalShikin.DrCrMode ");
            queryString.Append("AND JournalShikin.SubKikinId IS NOT NULL ");
            queryString.Append("GROUP BY Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.SubKikinId, JournalData.TaxClassId ");
            queryString.Append("UNION ALL ");

            queryString.Append("SELECT JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.SubKikinId, NULL AS HojoId, NULL AS ShoId, JournalData.TaxClassId, " +
                "Sum(JournalData.Money) AS DrMoney, 0 AS CrMoney, Sum(JournalData.TaxMoney) AS DrTaxMoney, 0 AS CrTaxMoney " +
                "From JournalHeader, JournalData, JournalShikin ");
            queryString.Append("WHERE JournalHeader.Id = JournalData.HeaderId ");
            queryString.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", from, to);
            queryString.AppendFormat("AND JournalHeader.State = {0} ", state_0);
            queryString.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrMode_2);
            queryString.Append("AND JournalData.HeaderId  = JournalShikin.HeaderId ");
            queryString.Append("AND JournalData.LineNumber = JournalShikin.LineNumber ");
            queryString.Append("AND JournalData.DrCrMode = JournalShikin.DrCrMode ");
            queryString.Append("AND JournalShikin.SubKikinId IS NOT NULL ");
            // The last section has no trailing UNION ALL, so a section added after it needs one
            // appended first.
            queryString.Append("GROUP BY Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.MgrId, JournalData.BuId, " +
                "JournalShikin.SubKikinId, JournalData.TaxClassId ");
            
            // 実行
            db.ExecuteCommand(queryString.ToString());
        }

        #endregion


        #region 科目ごとの事初残高データの金額再計算

        /// <summary>
        /// BEBeginningBalanceCoreを返します。
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        protected static BEBeginningBalanceCore CreateFromReaderReflectMoney(IDataReader reader)
        {
            // Reads eleven positional columns that match the outer SELECT of the two reflect
            // queries: Date, JournalClass, DateClass, MgrId, BuId, KmkId, four sums and the
            // CombinationMode maximum. BuId alone goes through FromDBInt, and the columns dropped
            // by the grouping are not read.
            BEBeginningBalanceCore beTarget = new BEBeginningBalanceCore();

            int index = 0;

            beTarget.Date = (IntDate)reader.GetInt32(index++);
            beTarget.JournalClass = (JournalClass)reader.GetInt16(index++);
            beTarget.DateClass = reader.GetInt32(index++);
            beTarget.MgrId = reader.GetInt32(index++);
            beTarget.BuId = TableGateway.FromDBInt(reader, index++);
            beTarget.KmkId = reader.GetInt32(index++);
            beTarget.DrMoney = reader.GetDecimal(index++);
            beTarget.CrMoney = reader.GetDecimal(index++);
            beTarget.DrTaxMoney = reader.GetDecimal(index++);
            beTarget.CrTaxMoney = reader.GetDecimal(index++);
            beTarget.CombinationMode = (CombinationMode)reader.GetInt16(index++);

            // UpdateTime is not read, since the grouped queries do not return it.
            return beTarget;
        }

        /// <summary>
        /// Miney層が表示している科目ごとの事初残高を計算しなおすデータを取得
        /// 残高調整した科目のＩＤを一致する条件が渡されていたら、その科目ＩＤもWHERE指定する。
        /// 但し、条件が4000 , 5000 , 6000番台は補助科目を残高調整している場合 集計行の金額も変わるため抽出
        /// </summary>
        /// <param name="beCondition">事初残高の条件</param>
        /// <param name="commonBuId">共通部課ID</param>
        /// <param name="kmkId">科目ID</param>
        /// <param name="beComp">会社情報</param>
        /// <returns></returns>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEBeginningBalanceCore> SelectReflectKmkFromMoneyData(
            BEBeginningBalanceCondition beCondition, int commonBuId, int kmkId, BEComp beComp)
        {
            Database db = new Database();

            StringBuilder queryString = new StringBuilder();
            StringBuilder beforeMoneyQuery = new StringBuilder();
            StringBuilder afterMoneyQuery = new StringBuilder();

            WhereQueryBuilder beforeMoneyWhereQuery = new WhereQueryBuilder(beforeMoneyQuery);
            WhereQueryBuilder afterMoneyWhereQuery = new WhereQueryBuilder(afterMoneyQuery);

            List<BEBeginningBalanceCore> beList = new List<BEBeginningBalanceCore>();

            // 事初金額

            string manageTable = string.Empty;
            // When beComp.BuManageMode is PLKmk, both sub-queries join Kmk so the attribute-range
            // filter added by AppendWhereQueryReflectMoney can refer to Kmk columns. Otherwise
            // there is no join and no attribute filter.
            bool appendWhereAttribute = false;
            // 部課ごとに管理している場合は科目の属性で絞り込む
            if (beComp.BuManageMode == BuManageMode.PLKmk)
            {
                manageTable = "INNER JOIN Kmk ON DateZan.KmkId = Kmk.Id ";
                appendWhereAttribute = true;
            }

            // Both sub-queries keep only rows with the Normal journal class and Normal combination
            // mode; the enum numbers are formatted into the text.
            string queryString2 = string.Format("DateZan.JournalClass = {0} AND DateZan.CombinationMode = {1} ",
                (short)JournalClass.Normal,
                (short)CombinationMode.Normal);

            // 条件0
            beforeMoneyQuery.AppendFormat("SELECT DateZan.Date, DateZan.JournalClass, DateZan.DateClass, DateZan.MgrId, DateZan.BuId, DateZan.KmkId, DateZan.HojoId, 0 AS DrMoney, 0 AS CrMoney, 0 AS DrTaxMoney, 0 AS CrTaxMoney, DateZan.CombinationMode FROM DateZan {0}WHERE {1}AND DateZan.HojoId IS NULL",
                manageTable,
                queryString2);

            // 条件１ 補助の行
            afterMoneyQuery.AppendFormat("SELECT DateZan.Date, DateZan.JournalClass, DateZan.DateClass, DateZan.MgrId, DateZan.BuId, DateZan.KmkId, DateZan.HojoId, DateZan.DrMoney, DateZan.CrMoney, DateZan.DrTaxMoney, DateZan.CrTaxMoney, DateZan.CombinationMode FROM DateZan {0}WHERE {1}AND (ShoId IS NULL ) AND (HojoId IS NOT NULL)",
                manageTable,
                queryString2);

            // Both builders get identical filters, so the two halves cover the same accounts and
            // departments.
            AppendWhereQueryReflectMoney(beCondition, commonBuId, kmkId, beComp, appendWhereAttribute, beforeMoneyWhereQuery);
            AppendWhereQueryReflectMoney(beCondition, commonBuId, kmkId, beComp, appendWhereAttribute, afterMoneyWhereQuery);

            // The outer query sums the halves per Date, JournalClass, DateClass, MgrId, BuId and
            // KmkId. The first half contributes zero amounts for rows without Hojo, and the second
            // half the amounts of rows that have Hojo but no Sho.
            queryString.Append("SELECT Date, JournalClass, DateClass, MgrId, BuId, KmkId, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney, MAX(CombinationMode) AS CombinationMode FROM (");

            // Appending the builder object relies on its ToString yielding the SQL written into
            // the StringBuilder it wraps.
            queryString.Append(beforeMoneyWhereQuery);
            queryString.Append(" UNION ALL ");
            queryString.Append(afterMoneyWhereQuery);

            queryString.Append(") AS CustomDateZan");
            // The outer filter keeps a row only when its HojoId is not null and the Hojo table has
            // a row with the same KmkId.
            queryString.AppendFormat(" WHERE EXISTS(SELECT Id FROM {0} WHERE {0}.KmkId = CustomDateZan.KmkId AND CustomDateZan.HojoId IS NOT NULL)", "Hojo");

            queryString.Append(" GROUP BY Date, JournalClass, DateClass, MgrId, BuId, KmkId");

            using (IDataReader reader = db.ExecuteReader(queryString.ToString(), beforeMoneyWhereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    beList.Add(CreateFromReaderReflectMoney(reader));
                }
            }

            // Rows come back in whatever order the database returns the groups, since no ORDER BY
            // is added.
            return beList;
        }


        /// <summary>
        /// Miney層が表示している事初残高を計算しなおすデータを取得
        /// __科目残高調整したものは計算しないクエリ__
        /// 条件無しの場合	⇒親科目単体取得
        /// 残高調整を行った科目しかそのままの計算で対象としない。集計行は取る必要があるので別途下から取る。
        /// </summary>
        /// <param name="beCondition">事初残高の条件</param>
        /// <param name="calcType">計算種別</param>
        /// <param name="kmkAttributeLinkNumber">科目属性リンク番号</param>
        /// <returns></returns>
        [MethodException]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEBeginningBalanceCore> SelectReflectTotalKmkFromMoneyData(
            BEBeginningBalanceCondition beCondition, int calcType, int kmkAttributeLinkNumber)
        {
            // Always joins Kmk, because the second AppendWhereQueryReflectMoney overload filters
            // on Kmk.ShikinFundMode or Kmk.KmkAttributeLinkNumber. Unlike
            // SelectReflectKmkFromMoneyData, the second half takes rows without Hojo or Sho and
            // there is no Hojo EXISTS filter.
            Database db = new Database();

            StringBuilder queryString = new StringBuilder();
            StringBuilder beforeMoneyQuery = new StringBuilder();
            StringBuilder afterMoneyQuery = new StringBuilder();

            WhereQueryBuilder beforeMoneyWhereQuery = new WhereQueryBuilder(beforeMoneyQuery);
            WhereQueryBuilder afterMoneyWhereQuery = new WhereQueryBuilder(afterMoneyQuery);

            List<BEBeginningBalanceCore> beList = new List<BEBeginningBalanceCore>();

            // 事初金額

            string manageTable = "INNER JOIN Kmk ON DateZan.KmkId = Kmk.Id ";

            string queryString2 = string.Format("DateZan.JournalClass = {0} AND DateZan.CombinationMode = {1} ",
                (short)JournalClass.Normal,
                (short)CombinationMode.Normal);

            // 条件0
            beforeMoneyQuery.AppendFormat("SELECT DateZan.Date, DateZan.JournalClass, DateZan.DateClass, DateZan.MgrId, DateZan.BuId, DateZan.KmkId, DateZan.HojoId, 0 AS DrMoney, 0 AS CrMoney, 0 AS DrTaxMoney, 0 AS CrTaxMoney, DateZan.CombinationMode FROM DateZan {0}WHERE {1}AND DateZan.HojoId IS NULL",
                manageTable,
                queryString2);

            // 条件１
            afterMoneyQuery.AppendFormat("SELECT DateZan.Date, DateZan.JournalClass, DateZan.DateClass, DateZan.MgrId, DateZan.BuId, DateZan.KmkId, DateZan.HojoId, DateZan.DrMoney, DateZan.CrMoney, DateZan.DrTaxMoney, DateZan.CrTaxMoney, DateZan.CombinationMode FROM DateZan {0}WHERE {1}AND (ShoId IS NULL ) AND (HojoId IS NULL)",
                manageTable,
                queryString2);

            AppendWhereQueryReflectMoney(beCondition, calcType, kmkAttributeLinkNumber, beforeMoneyWhereQuery);
            AppendWhereQueryReflectMoney(beCondition, calcType, kmkAttributeLinkNumber, afterMoneyWhereQuery);

            // The CombinationMode maximum has no alias, which does not matter because
            // CreateFromReaderReflectMoney reads it by position.
            queryString.Append("SELECT Date, JournalClass, DateClass, MgrId, BuId, KmkId, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney, MAX(CombinationMode) FROM (");
            queryString.Append(beforeMoneyWhereQuery);
            queryString.Append(" UNION ALL ");
            queryString.Append(afterMoneyWhereQuery);
            queryString.Append(") AS CustomDateZan");

            queryString.Append(" GROUP BY Date, JournalClass, DateClass, MgrId, BuId, KmkId");

            using (IDataReader reader = db.ExecuteReader(queryString.ToString(), beforeMoneyWhereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    beList.Add(CreateFromReaderReflectMoney(reader));
                }
            }

            // Each returned row is a group total; none carries an Id or HojoId.
            return beList;
        }

        /// <summary>
        /// 2040 3050 4050条件を結合
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="whereQuery"></param>
        private static void AppendWhereQueryReflectMoney(BEBeginningBalanceCondition beCondition, int commonBuId, int kmkId, BEComp beComp, bool appendWhereAttribute, WhereQueryBuilder whereQuery)
        {
            // appendWhereAttribute is true only when the caller joined Kmk, and the inner
            // BuManageMode check repeats the same PLKmk test. A Mgr condition keeps
            // KmkAttributeLinkNumber inside 100000–199999; any other condition keeps it outside
            // that range.
            if (appendWhereAttribute)
            {
                if (beComp.BuManageMode == BuManageMode.PLKmk)
                {
                    if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Mgr)
                    {
                        whereQuery.AppendRange("Kmk.KmkAttributeLinkNumber", new BERangeCondition<int>(100000, 199999));
                    }
                    else
                    {
                        // The NOT BETWEEN form is written as raw text, with its own @BS_FROM and
                        // @BS_TO parameters added to the same builder.
                        whereQuery.AppendQuery(" AND Kmk.KmkAttributeLinkNumber NOT BETWEEN @BS_FROM AND @BS_TO");
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_FROM", 100000));
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_TO", 199999));
                    }
                }
            }
            // 名寄科目Id
            if (kmkId != 0)
            {
                // A kmkId of 0 means no account filter is added.
                whereQuery.Append<int>("KmkId", kmkId);
            }

            // 絞込み部課ID
            if (beCondition.MgrBuCondition.Id > 0)
            {
                // For a Bu condition the department id itself filters DateZan.BuId; for a Mgr
                // condition the BuId filter uses commonBuId instead. An Id of 0 or below skips the
                // filter entirely.
                if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
                {
                    whereQuery.Append<int>(string.Format("{0}.BuId", DateZanGateway.Define.TABLE_NAME), beCondition.MgrBuCondition.Id);
                }
                else
                {
                    whereQuery.Append<int>(string.Format("{0}.BuId", DateZanGateway.Define.TABLE_NAME), commonBuId);
                }
            }
        }


        /// <summary>
        /// type 0 keeps accounts with ShikinFundMode set, type 1 keeps accounts whose
        /// KmkAttributeLinkNumber equals the given value, and any other type adds no account
        /// filter. A Mgr condition then filters MgrId and any other condition BuId, each only when
        /// the id is positive.
        /// </summary>
        private static void AppendWhereQueryReflectMoney(BEBeginningBalanceCondition beCondition, int type, int kmkAttributeLinkNumber, WhereQueryBuilder whereQuery)
        {
            if (type == 0)
            {
                // 資金調達ＡＴＴＲ情報
                whereQuery.Append<bool>("Kmk.ShikinFundMode", true);
            }
            else if (type == 1)
            {
                // 指定科目のATTR
                whereQuery.Append<int>("Kmk.KmkAttributeLinkNumber", kmkAttributeLinkNumber);
            }

            // 絞込み部課ID
            if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Mgr)
            {
                if (beCondition.MgrBuCondition.Id > 0)
                {
                    whereQuery.Append<int>(string.Format("{0}.MgrId", DateZanGateway.Define.TABLE_NAME), beCondition.MgrBuCondition.Id);
                }
            }
            else
            {
                // 絞込み部課ID
                if (beCondition.MgrBuCondition.Id > 0)
                {
                    whereQuery.Append<int>(string.Format("{0}.BuId", DateZanGateway.Define.TABLE_NAME), beCondition.MgrBuCondition.Id);
                }
            }
        }

        /// <summary>
        /// 事初残高の対象行を削除
        /// 2040 3050 4050番台は以降の行を削除 科目行は削除しない
        /// 条件が指定の科目である場合はその科目を削除
        /// </summary>
        /// <param name="beCondition">事初残高の条件</param>
        /// <param name="commonBuId">共通部課ID</param>
        /// <param name="kmkId">科目ID</param>
        /// <param name="beComp">会社情報</param>
        /// <returns>削除した件数</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchDeleteReflectMoneyTarget(BEBeginningBalanceCondition beCondition, int commonBuId, int kmkId, BEComp beComp)
        {
            DateZanGateway gateway = new DateZanGateway();

            StringBuilder queryString = new StringBuilder();

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // Deletes only Normal, non-combined rows without Hojo. The subqueries on Kmk take the
            // place of a join the DELETE does not have, which is why AppendWhereQueryReflectMoney
            // is later called with appendWhereAttribute false.
            queryString.AppendFormat("DELETE FROM {0} WHERE JournalClass = {1} AND CombinationMode = {2} AND HojoId IS NULL",
                gateway.TableName,
                (short)JournalClass.Normal,
                (short)CombinationMode.Normal);

            if (beComp.BuManageMode == BuManageMode.PLKmk)
            {
                //　名寄がチェックされている事の安全対診
                if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Mgr)
                {
                    // Under PLKmk, a Mgr condition deletes only accounts inside 100000–199999, and
                    // any other condition only accounts outside it.
                    queryString.Append(" AND (SELECT KmkAttributeLinkNumber FROM Kmk WHERE Kmk.Id = DateZan.KmkId) BETWEEN @BS_FROM AND @BS_TO");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_FROM", 100000));
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_TO", 199999));
                }
                else {
                    queryString.Append(" AND (SELECT KmkAttributeLinkNumber FROM Kmk WHERE Kmk.Id = DateZan.KmkId) NOT BETWEEN @BS_FROM AND @BS_TO");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_FROM", 100000));
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_TO", 199999));
                }
            }

            // 科目残高調整したもの以外を消す
            queryString.AppendFormat(" AND EXISTS(SELECT HojoId FROM {0} WHERE {1}.KmkId = {0}.KmkId)",
                "Hojo",
                gateway.TableName);

            // The kmkId and department filters are appended after the hand-written clauses, so the
            // attribute range is not added a second time.
            AppendWhereQueryReflectMoney(beCondition, commonBuId, kmkId, beComp, false, whereQuery);

            // Returns the number of rows the single DELETE removed.
            return gateway.ExecuteCommand(queryString, whereQuery.Parameters);
        }

        /// <summary>
        /// 事初残高の対象行を削除
        /// 条件が指定の科目である場合はその科目を削除
        /// </summary>
        /// <param name="beCondition">事初残高の条件</param>
        /// <param name="commonBuId">共通部課ID</param>
        /// <param name="kmkList">科目IDのリスト</param>
        /// <param name="buManageMode">部課管理方法</param>
        /// <returns>削除した件数</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchDeleteReflectMoneyTarget(BEBeginningBalanceCondition beCondition, int commonBuId, List<int> kmkList, BuManageMode buManageMode)
        {
            // An empty kmkList returns before any statement is built, so it never reaches the
            // DELETE.
            if (kmkList.Count == 0)
            {
                return 0;
            }

            DateZanGateway gateway = new DateZanGateway();

            StringBuilder queryString = new StringBuilder();

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            queryString.AppendFormat("DELETE FROM {0} WHERE JournalClass = {1} AND CombinationMode = {2} AND HojoId IS NULL",
                gateway.TableName,
                (short)JournalClass.Normal,
                (short)CombinationMode.Normal);

            // Unlike the other overload, no Kmk attribute range and no Hojo EXISTS filter is
            // applied; only the account list and the department filter narrow the delete.
            whereQuery.AppendCollection<int>("KmkId", kmkList);

            // 絞込み部課ID
            if (beCondition.MgrBuCondition.Id > 0)
            {
                if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
                {
                    whereQuery.Append<int>(string.Format("{0}.BuId", DateZanGateway.Define.TABLE_NAME), beCondition.MgrBuCondition.Id);
                }
                else
                {
                    whereQuery.Append<int>(string.Format("{0}.BuId", DateZanGateway.Define.TABLE_NAME), commonBuId);
                }
            }

            // A single DELETE covers the whole kmkList, with no block splitting.
            return gateway.ExecuteCommand(queryString, whereQuery.Parameters);
        }

        /// <summary>
        /// Userが修正した事初残高を登録
        /// </summary>
        /// <param name="beInsertList">登録する事初残高のリスト</param>
        /// <param name="insertedCount">登録した件数</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEBeginningBalanceCore> BatchInsert(
            List<BEBeginningBalanceCore> beInsertList, out int insertedCount)
        {
            // 共通引数と更新件数
            StringBuilder queryString = new StringBuilder();
            // The statements for up to BatchInsertMaxCount rows are joined into one command, with
            // row-numbered parameter names such as @Id1 and @Id2. At 130 rows × 16 parameters that
            // is 2080 parameters per command.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            DateZanGateway gateway = new DateZanGateway();


            // Id採番
            DAIdGenerator generator = new DAIdGenerator();
            // Ids are reserved for the whole list up front and handed out consecutively, as in the
            // other BatchInsert.
            int id = generator.New(DateZanGateway.Define.TABLE_NAME, beInsertList.Count);

            // 空の更新日時を現在の日時で設定する
            // バルク登録の場合（= insertBlockSize が BatchInsertMaxCount を超えている場合）に
            // 毎行設定するとタイミングによってデータベースの更新日時が変化してしまい、ソート順が安定しない
            // データベースで関数（CURRENT_TIMESTAMP）を使って設定するとログのパラメータ値が抑止されない
            DateTime dateTime = DateTime.Now;

            int number = 0;
            int insertCount = 0;

            // インサートのクエリを作成
            beInsertList.ForEach(beInsert =>
                        {
                            // number counts the rows in the current command and resets to 0 after
                            // each flush, so parameter names restart at @Id1 in every command.
                            number++;
                            string indexNo = number.ToString();

                            // インサートのクエリを作成
                            queryString.Append("INSERT INTO ");
                            queryString.Append(DateZanGateway.Define.TABLE_NAME);
                            queryString.Append(" (");

                            // Column names come from gateway.ColumnList, while the parameters
                            // below are created for sixteen fixed names. The list must contain
                            // exactly those names for every placeholder to have a value.
                            foreach (string columnName in gateway.ColumnList)
                            {
                                queryString.Append(columnName);
                                queryString.Append(", ");
                            }

                            // Removes the trailing comma and space left by the loop.
                            queryString.Remove(queryString.Length - 2, 2);

                            queryString.Append(") VALUES (");

                            foreach (string columnName in gateway.ColumnList)
                            {
                                queryString.Append("@");
                                queryString.Append(columnName);
                                // AppendLine puts a line break after each placeholder, which SQL
                                // treats as whitespace, so the comma that follows still separates
                                // the values.
                                queryString.AppendLine(indexNo);
                                queryString.Append(", ");
                            }

                            queryString.Remove(queryString.Length - 2, 2);

                            queryString.Append(");");
                            queryString.AppendLine();

                            // The caller's objects are updated in place with their new Id and the
                            // shared timestamp.
                            beInsert.Id = id;
                            beInsert.UpdateTime = dateTime;

                            id++;

                            // インサートのパラメータをセット
                            cmdParams.Add(DatabaseFactory.CreateParameter("@Id" + indexNo, DbType.Int32, beInsert.Id));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@Date" + indexNo, DbType.Int32, (int)beInsert.Date));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@JournalClass" + indexNo, DbType.Int16, (short)beInsert.JournalClass));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@DateClass" + indexNo, DbType.Int32, beInsert.DateClass));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId" + indexNo, DbType.Int32, TableGateway.ToDBInt(beInsert.MgrId)));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@BuId" + indexNo, DbType.Int32, TableGateway.ToDBInt(beInsert.BuId)));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@KmkId" + indexNo, DbType.Int32, beInsert.KmkId));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@HojoId" + indexNo, DbType.Int32, TableGateway.ToDBInt(beInsert.HojoId)));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@ShoId" + indexNo, DbType.Int32, TableGateway.ToDBInt(beInsert.ShoId)));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@TaxClassId" + indexNo, DbType.Int32, TableGateway.ToDBInt(beInsert.TaxClassId)));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@DrMoney" + indexNo, DbType.Currency, beInsert.DrMoney));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@CrMoney" + indexNo, DbType.Currency, beInsert.CrMoney));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@DrTaxMoney" + indexNo, DbType.Currency, beInsert.DrTaxMoney));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@CrTaxMoney" + indexNo, DbType.Currency, beInsert.CrTaxMoney));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@CombinationMode" + indexNo, DbType.Int16, (short)beInsert.CombinationMode));
                            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime" + indexNo, DbType.DateTime, TableGateway.ToDBDateTime(beInsert.UpdateTime)));

                            // １ステートメントの実行件数が、BatchInsertMaxCount に達した場合
                            if (number == BatchInsertMaxCount)
                            {
                                // バルクインサート実行
                                insertCount += gateway.ExecuteCommand(queryString, cmdParams);

                                // 引数のクリア
                                queryString = new StringBuilder();
                                // queryString is reassigned rather than cleared. The lambda and
                                // the code after the loop share the captured variable, so the
                                // final length check sees the new builder.
                                cmdParams.Clear();
                                number = 0;
                            }
                        });

            // まだ未登録のインサートが残っていたら、ここで登録する
            if (queryString.Length > 0)
            {
                // バルクインサート実行
                insertCount += gateway.ExecuteCommand(queryString, cmdParams);
            }

            // Example: 300 rows run commands of 130, 130 and 40 rows. An empty list leaves
            // queryString empty, so nothing executes and 0 is reported.
            insertedCount = insertCount;
            // Returns the caller's list, now holding the assigned ids and timestamps.
            return beInsertList;
        }
        #endregion

    }
}
