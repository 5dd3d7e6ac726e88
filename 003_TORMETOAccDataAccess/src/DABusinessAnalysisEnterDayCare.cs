/*
 * Reads and writes rows of the BusinessAnalysisEnterDayCare table by building SQL text and
 * parameters and handing them to BusinessAnalysisEnterDayCareGateway. Each row is keyed by MgrId
 * and BuId and holds one small-integer EnterDayCare value. Query and delete methods turn a
 * condition object into WHERE text through AppendWherePhrase, and read rows back through
 * CreateFromReader, whose positional reads fix the column order the gateway's select phrase must
 * produce. SelectByCondition and DeleteByCondition split long IN lists into batches of at most
 * 2000 ids and run SelectCore or DeleteCore once per batch, joining the results. Batch insert and
 * update describe their columns through CreateEntityList, while single-row methods call the
 * gateway with the key pair; the class has no instance fields, so calls share nothing but the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// BusinessAnalysisEnterDayCare(経営分析入所/通所設定)データアクセスクラス
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    [ExceptionContext("経営分析入所/通所設定", "DA", ServerLayerType.DataAccess)]
    [LoggingContext]
    internal class DABusinessAnalysisEnterDayCare : ContextBoundObject
	{
        #region 定数定義

        /// <summary>
        /// メッセージID付情報
        /// </summary>
        internal const string Info = "経営分析入所/通所設定";
        /// <summary>
        /// エラーコード
        /// </summary>
        internal const string ErrCode = "DA";

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 入力に使用するList＜BatchCommandData＞リストを作成して返します
        /// </summary>
        /// <returns>入力に使用するList＜BatchCommandData＞</returns>
        private static List<BatchCommandData<BEBusinessAnalysisEnterDayCare>> CreateEntityList(Boolean isUpDate)
        {
            // Column list shared by BatchInsert (isUpDate false) and BatchUpdate (true). An insert
            // writes all three columns, while an update sets only EnterDayCare, because
            // BatchUpdate passes the key columns to the batch command separately as conditions.
            List<BatchCommandData<BEBusinessAnalysisEnterDayCare>> entityList = new List<BatchCommandData<BEBusinessAnalysisEnterDayCare>>();
            if(!isUpDate)
            {
            entityList.Add(new BatchCommandData<BEBusinessAnalysisEnterDayCare>("MgrId", DbType.Int32, null, entity => entity.MgrId));
            entityList.Add(new BatchCommandData<BEBusinessAnalysisEnterDayCare>("BuId", DbType.Int32, null, entity => entity.BuId));
            }
            // EnterDayCare is an enum on the entity; it is cast to short to match DbType.Int16,
            // the same width CreateFromReader reads back with GetInt16.
            entityList.Add(new BatchCommandData<BEBusinessAnalysisEnterDayCare>("EnterDayCare", DbType.Int16, null, entity => (short)entity.EnterDayCare));
            return entityList;
        }

        #endregion

        #region  データアクセス処理

        /// <summary>
        /// 条件を指定して、BusinessAnalysisEnterDayCare(経営分析入所/通所設定)取得
        /// </summary>
        /// <param name="beCondition">取得用条件</param>
        /// <param name="withUpdlock">UPDロックを行うか</param>
        /// <returns>BusinessAnalysisEnterDayCare(経営分析入所/通所設定)リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BEBusinessAnalysisEnterDayCare> SelectByCondition(BEBusinessAnalysisEnterDayCareCondition beCondition, Boolean withUpdlock)
        {
            // Rows from every batch are appended here in batch order, so a split query returns
            // each batch's rows one after another, with no de-duplication between batches.
            var beList = new List<BEBusinessAnalysisEnterDayCare>();
            // One gateway is reused for every batch of this call.
            var gateway = new BusinessAnalysisEnterDayCareGateway();
            // 会社コードでの条件指定がある場合
            if (beCondition != null && beCondition.MgrIdOperator == WhereQueryOperator.In && 2000 < beCondition.MgrIdCollection.Count)
            {
                // Reached only when MgrId uses In with more than 2000 ids. The ids are queued and
                // fed into a clone of the condition, so every other setting, including any BuId
                // filter, repeats unchanged in each batch. Example: 4500 ids give three SelectCore
                // calls with 2000, 2000 and 500 ids.
                var mgrIdQueue = new Queue<int>(beCondition.MgrIdCollection);
                var beConditionForBusiness = beCondition.Clone();
                // The clone starts with an empty MgrId list so the inner loop can refill it one
                // batch at a time.
                beConditionForBusiness.MgrIdCollection.Clear();

                while (0 < mgrIdQueue.Count)
                {
                    // Fills the batch until it holds 2000 ids or the queue runs dry; the outer
                    // loop ends once every id has been dequeued into some batch.
                    while (0 < mgrIdQueue.Count && beConditionForBusiness.MgrIdCollection.Count < 2000)
                    {
                        beConditionForBusiness.MgrIdCollection.Add(mgrIdQueue.Dequeue());
                    }
                    beList.AddRange(this.SelectCore(gateway, beConditionForBusiness, withUpdlock));
                    // Emptying the list after each query keeps ids of one batch out of the next.
                    beConditionForBusiness.MgrIdCollection.Clear();
                }
            }
            // 業務IDでの条件指定がある場合
            else if (beCondition != null && beCondition.BuIdOperator == WhereQueryOperator.In && 10 < beCondition.BuIdCollection.Count)
            {
                // Checked only when the MgrId branch did not apply, so if both lists are long only
                // MgrId is split. This branch starts at more than 10 BuIds, while each batch still
                // takes up to 2000: 15 ids run as one batch of 15, and 2500 ids run as batches of
                // 2000 and 500.
                var businessIdQueue = new Queue<int>(beCondition.BuIdCollection);
                var beConditionForBusiness = beCondition.Clone();
                beConditionForBusiness.BuIdCollection.Clear();

                while (0 < businessIdQueue.Count)
                {
                    while (0 < businessIdQueue.Count && beConditionForBusiness.BuIdCollection.Count < 2000)
                    {
                        beConditionForBusiness.BuIdCollection.Add(businessIdQueue.Dequeue());
                    }
                    beList.AddRange(this.SelectCore(gateway, beConditionForBusiness, withUpdlock));
                    // Cleared for the same reason as the MgrId list above.
                    beConditionForBusiness.BuIdCollection.Clear();
                }
            }
            // 条件指定がない場合または条件指定項目が閾値内の場合はそのまま実行
            else
            {
                // A null condition passes straight through; SelectCore then adds no WHERE text and
                // reads the whole table.
                beList.AddRange(this.SelectCore(gateway, beCondition, withUpdlock));
            }

            return beList;
        }

        /// <summary>
        /// 条件を指定して、BusinessAnalysisEnterDayCare(経営分析入所/通所設定)取得
        /// </summary>
        /// <param name="gateway">データベースアクセスクラス</param>
        /// <param name="beCondition">取得用条件</param>
        /// <param name="withUpdlock">UPDロックを行うか</param>
        /// <returns>BusinessAnalysisEnterDayCare(経営分析入所/通所設定)リスト</returns>
        private List<BEBusinessAnalysisEnterDayCare> SelectCore(BusinessAnalysisEnterDayCareGateway gateway, BEBusinessAnalysisEnterDayCareCondition beCondition, Boolean withUpdlock)
        {
            var beList = new List<BEBusinessAnalysisEnterDayCare>();
            StringBuilder commandText = new StringBuilder();
            // The builder is created on commandText, so the conditions it appends land in the same
            // text after whatever has already been written; that is why the select phrase and the
            // first lock hint must be appended before AppendWherePhrase runs.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);
            commandText.Append(gateway.SelectPhrase);

            // UPDロック
            if (withUpdlock)
            {
                // Lock hints for two databases are placed at two positions: the SQL Server hint
                // directly after the select phrase and before any WHERE text, the PostgreSQL hint
                // at the end. Both are requested when withUpdlock is true; what each returns for
                // the database in use is decided by DatabaseFactory.
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                DABusinessAnalysisEnterDayCare.AppendWherePhrase(whereQuery, beCondition);
            }

            // UPDロック
            if (withUpdlock)
            {
                // A PostgreSQL row-locking clause belongs at the end of a SELECT, so this append
                // stays after the WHERE text.
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The reader is disposed when the block ends, including when CreateFromReader throws
            // partway through the rows.
            using (IDataReader reader = gateway.ExecuteReader(commandText, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // Each row becomes a new entity; an empty result gives an empty list, never
                    // null.
                    beList.Add(DABusinessAnalysisEnterDayCare.CreateFromReader(reader));
                }
            }

            return beList;
        }

        /// <summary>
        /// BusinessAnalysisEnterDayCare(経営分析入所/通所設定)を複数追加(9件以上推奨)
        /// </summary>
        /// <param name="beBusinessAnalysisEnterDayCares">BusinessAnalysisEnterDayCare(経営分析入所/通所設定)リスト</param>
        /// <returns>BusinessAnalysisEnterDayCare(経営分析入所/通所設定)リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BEBusinessAnalysisEnterDayCare> BatchInsert(List<BEBusinessAnalysisEnterDayCare> beBusinessAnalysisEnterDayCares)
        {
            // Null or empty input returns a new empty list without touching the database.
            if (beBusinessAnalysisEnterDayCares == null || beBusinessAnalysisEnterDayCares.Count == 0)
            {
                return new List<BEBusinessAnalysisEnterDayCare>();
            }

            // false puts MgrId and BuId among the inserted columns along with EnterDayCare.
            List<BatchCommandData<BEBusinessAnalysisEnterDayCare>> entityList = CreateEntityList(false);

            // The table name is given literally here, while the delete paths take it from
            // gateway.TableName.
            BatchInsertCommand<BEBusinessAnalysisEnterDayCare> nfBatchIns = new BatchInsertCommand<BEBusinessAnalysisEnterDayCare>("BusinessAnalysisEnterDayCare", 10, entityList, null, 0);

            nfBatchIns.Execute(beBusinessAnalysisEnterDayCares);

            // The same list object passed in is returned, so callers get back their own instance.
            return beBusinessAnalysisEnterDayCares;
        }

        /// <summary>
        /// BusinessAnalysisEnterDayCare(経営分析入所/通所設定)を複数更新(9件以上推奨)
        /// </summary>
        /// <param name="beBusinessAnalysisEnterDayCares">BusinessAnalysisEnterDayCare(経営分析入所/通所設定)リスト</param>
        /// <returns>BusinessAnalysisEnterDayCare(経営分析入所/通所設定)リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BEBusinessAnalysisEnterDayCare> BatchUpdate(List<BEBusinessAnalysisEnterDayCare> beBusinessAnalysisEnterDayCares)
        {
            // Null or empty input returns a new empty list without issuing any update.
            if (beBusinessAnalysisEnterDayCares == null || beBusinessAnalysisEnterDayCares.Count == 0)
            {
                return new List<BEBusinessAnalysisEnterDayCare>();
            }

            // true leaves the key columns out of the SET list; they are given instead in condKeys
            // below, so each entity updates the row matching its MgrId and BuId.
            List<BatchCommandData<BEBusinessAnalysisEnterDayCare>> entityList = CreateEntityList(true);
            List<BatchCommandData<BEBusinessAnalysisEnterDayCare>> condKeys = new List<BatchCommandData<BEBusinessAnalysisEnterDayCare>> {
                new BatchCommandData<BEBusinessAnalysisEnterDayCare>("MgrId", DbType.Int32, null, entity => entity.MgrId),
                new BatchCommandData<BEBusinessAnalysisEnterDayCare>("BuId", DbType.Int32, null, entity => entity.BuId),
            };

            BatchUpdateCommand<BEBusinessAnalysisEnterDayCare> nfBatchUpd = new BatchUpdateCommand<BEBusinessAnalysisEnterDayCare>("BusinessAnalysisEnterDayCare", 10, entityList, null, condKeys);

            nfBatchUpd.Execute(beBusinessAnalysisEnterDayCares);
            return beBusinessAnalysisEnterDayCares;
        }

        /// <summary>
        /// BusinessAnalysisEnterDayCare(経営分析入所/通所設定)を複数削除(9件以上推奨)
        /// </summary>
        /// <param name="beBusinessAnalysisEnterDayCares">BusinessAnalysisEnterDayCare(経営分析入所/通所設定)リスト</param>
        /// <returns>処理件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDelete(List<BEBusinessAnalysisEnterDayCare> beBusinessAnalysisEnterDayCares)
        {
            // Returns 0 for null or empty input without issuing a command, so a DELETE is never
            // built with empty key lists.
            if (beBusinessAnalysisEnterDayCares == null || beBusinessAnalysisEnterDayCares.Count == 0)
            {
                return 0;
            }

            var gateway = new BusinessAnalysisEnterDayCareGateway();
            StringBuilder commandText = new StringBuilder();
            // Unlike the batch insert and update, this builds one statement for the whole list.
            commandText.Append("DELETE FROM ");
            commandText.Append(gateway.TableName);
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);
            // Each key column gets its own list of values, taken from the entities in list order
            // with duplicates kept as they come.
            whereQuery.AppendCollection<int>("MgrId", beBusinessAnalysisEnterDayCares.Select(entity => entity.MgrId).ToList());
            whereQuery.AppendCollection<int>("BuId", beBusinessAnalysisEnterDayCares.Select(entity => entity.BuId).ToList());

            // Returns the row count the gateway reports for the single statement.
            return gateway.ExecuteCommand(commandText, whereQuery.Parameters);
        }

        /// <summary>
        /// 条件を指定して、BusinessAnalysisEnterDayCare(経営分析入所/通所設定)テーブルを行削除
        /// </summary>
        /// <param name="beCondition">取得用条件</param>
        /// <returns>処理件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int DeleteByCondition(BEBusinessAnalysisEnterDayCareCondition beCondition)
        {
            // Uses the same batching as SelectByCondition, but adds up the deleted row counts
            // across batches instead of joining lists.
            var gateway = new BusinessAnalysisEnterDayCareGateway();
            int deleteCount = 0;

            // 会社コードでの条件指定がある場合
            if (beCondition != null && beCondition.MgrIdOperator == WhereQueryOperator.In && 2000 < beCondition.MgrIdCollection.Count)
            {
                // Example: 4500 MgrIds under In are deleted by three statements of 2000, 2000 and
                // 500 ids, and deleteCount adds up the three counts.
                var mgrIdQueue = new Queue<int>(beCondition.MgrIdCollection);
                var beConditionForBusiness = beCondition.Clone();
                beConditionForBusiness.MgrIdCollection.Clear();

                while (0 < mgrIdQueue.Count)
                {
                    while (0 < mgrIdQueue.Count && beConditionForBusiness.MgrIdCollection.Count < 2000)
                    {
                        beConditionForBusiness.MgrIdCollection.Add(mgrIdQueue.Dequeue());
                    }
                    deleteCount += this.DeleteCore(gateway, beConditionForBusiness);
                    beConditionForBusiness.MgrIdCollection.Clear();
                }
            }
            // 業務IDでの条件指定がある場合
            else if (beCondition != null && beCondition.BuIdOperator == WhereQueryOperator.In && 10 < beCondition.BuIdCollection.Count)
            {
                // As with selection, this branch runs only when the MgrId branch is not taken; it
                // starts at more than 10 BuIds while still putting up to 2000 ids in each
                // statement.
                var businessIdQueue = new Queue<int>(beCondition.BuIdCollection);
                var beConditionForBusiness = beCondition.Clone();
                beConditionForBusiness.BuIdCollection.Clear();

                while (0 < businessIdQueue.Count)
                {
                    while (0 < businessIdQueue.Count && beConditionForBusiness.BuIdCollection.Count < 2000)
                    {
                        beConditionForBusiness.BuIdCollection.Add(businessIdQueue.Dequeue());
                    }
                    deleteCount += this.DeleteCore(gateway, beConditionForBusiness);
                    beConditionForBusiness.BuIdCollection.Clear();
                }
            }
            // 条件指定がない場合または条件指定項目が閾値内の場合はそのまま実行
            else
            {
                // Assigned rather than added, since this is the only statement run. With a null
                // condition no WHERE text is added, so the command applies to the whole table.
                deleteCount = this.DeleteCore(gateway, beCondition);
            }
            return deleteCount;
        }

        /// <summary>
        /// 条件を指定して、BusinessAnalysisEnterDayCare(経営分析入所/通所設定)テーブルを行削除
        /// </summary>
        /// <param name="gateway">データベースアクセスクラス</param>
        /// <param name="beCondition">取得用条件</param>
        /// <returns>処理件数</returns>
        private int DeleteCore(BusinessAnalysisEnterDayCareGateway gateway, BEBusinessAnalysisEnterDayCareCondition beCondition)
        {
            StringBuilder commandText = new StringBuilder();
            // The builder shares commandText, and its conditions are written only when
            // AppendWherePhrase runs, after the table name is in place.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

            commandText.Append("DELETE FROM ");
            commandText.Append(gateway.TableName);

            if (beCondition != null)
            {
                DABusinessAnalysisEnterDayCare.AppendWherePhrase(whereQuery, beCondition);
            }

            // Returns the gateway's affected-row count for this one statement.
            return gateway.ExecuteCommand(commandText, whereQuery.Parameters);
        }
        #endregion

        #region  コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DABusinessAnalysisEnterDayCare()
		{
		}
        #endregion

        #region データアクセス処理

        /// <summary>
        /// リーダーから取得した値を設定したエンティティを作成して返します
        /// </summary>
        /// <param name="reader">リーダー</param>
        /// <returns>設定済みのエンティティ</returns>
        protected static BEBusinessAnalysisEnterDayCare CreateFromReader(IDataReader reader)
        {
            // Values are read by position, not by name: the gateway's select phrase must list
            // MgrId, BuId and EnterDayCare in that order, with EnterDayCare as a 16-bit integer,
            // or the typed getters read the wrong column or fail.
            BEBusinessAnalysisEnterDayCare beBusinessAnalysisEnterDayCare = new BEBusinessAnalysisEnterDayCare();
            int index = 0;

            beBusinessAnalysisEnterDayCare.MgrId = reader.GetInt32(index++);
            beBusinessAnalysisEnterDayCare.BuId = reader.GetInt32(index++);
            // The stored number is cast to the enum with no range check, so a value with no named
            // member still yields an enum value.
            beBusinessAnalysisEnterDayCare.EnterDayCare = (BusinessAnalysisEnterDayCareType)reader.GetInt16(index++);

            return beBusinessAnalysisEnterDayCare;
        }

        /// <summary>
        /// WherePhraseを追加します
        /// </summary>
        /// <param name="whereQuery">WhereQueryビルダー</param>
        /// <param name="beCondition">取得用条件</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBusinessAnalysisEnterDayCareCondition beCondition)
        {
            // Callers already skip null conditions; this guard keeps a direct call with null from
            // failing.
            if (beCondition == null)
            {
                return;
            }
            // Each column's operator decides whether the single value or the collection is used.
            // MgrId is appended before BuId, which fixes the order in which their conditions are
            // written.
            whereQuery.Append<int>(beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection);
            whereQuery.Append<int>(beCondition.BuIdOperator, "BuId", beCondition.BuId, beCondition.BuIdCollection);
        }

        /// <summary>
        /// 条件を指定して、BusinessAnalysisEnterDayCare(経営分析入所/通所設定)テーブルを検索
        /// </summary>
        /// <param name="beCondition">取得用条件</param>
        /// <param name="withUpdlock">UPDロックを行うか</param>
        /// <returns>BusinessAnalysisEnterDayCare(経営分析入所/通所設定)リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBusinessAnalysisEnterDayCare> Select(BEBusinessAnalysisEnterDayCareCondition beCondition, Boolean withUpdlock)
        {
            // Builds the statement the same way as SelectCore, but with its own gateway and no
            // splitting of long IN lists, so an id collection of any size goes into one command.
            var beList = new List<BEBusinessAnalysisEnterDayCare>();
            var gateway = new BusinessAnalysisEnterDayCareGateway();
            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);
            commandText.Append(gateway.SelectPhrase);

            // UPDロック
            if (withUpdlock)
            {
                // The lock hints are placed as in SelectCore: the SQL Server hint before the WHERE
                // text, the PostgreSQL hint after it.
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                DABusinessAnalysisEnterDayCare.AppendWherePhrase(whereQuery, beCondition);
            }

            // UPDロック
            if (withUpdlock)
            {
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gateway.ExecuteReader(commandText, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beList.Add(DABusinessAnalysisEnterDayCare.CreateFromReader(reader));
                }
            }

            return beList;
        }
        
        /// <summary>
        /// 条件を指定して、BusinessAnalysisEnterDayCare(経営分析入所/通所設定)取得
        /// </summary>
        /// <param name="beCondition">取得用条件</param>
        /// <returns>BusinessAnalysisEnterDayCare(経営分析入所/通所設定)リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBusinessAnalysisEnterDayCare> Select(BEBusinessAnalysisEnterDayCareCondition beCondition)
        {
            // Reads without lock hints.
            return this.Select(beCondition, false);
        }

        /// <summary>
        /// 条件を指定して、BusinessAnalysisEnterDayCare(経営分析入所/通所設定)件数
        /// </summary>
        /// <param name="beCondition">取得条件</param>
        /// <returns>BusinessAnalysisEnterDayCare(経営分析入所/通所設定)件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEBusinessAnalysisEnterDayCareCondition beCondition)
        {
            BusinessAnalysisEnterDayCareGateway gateway = new BusinessAnalysisEnterDayCareGateway();

            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);
            // Uses the gateway's count phrase instead of the select phrase, and adds no lock
            // hints.
            commandText.Append(gateway.SelectCountPhrase);

            if (beCondition != null)
            {
                DABusinessAnalysisEnterDayCare.AppendWherePhrase(whereQuery, beCondition);
            }
            // The scalar is unboxed to int, so the database must return it as a 32-bit integer; a
            // boxed 64-bit count would make this cast throw.
            return (int)gateway.ExecuteScalar(commandText, whereQuery.Parameters);
        }


        /// <summary>
        /// BusinessAnalysisEnterDayCare(経営分析入所/通所設定)を追加
        /// </summary>
        /// <param name="beInsert">BusinessAnalysisEnterDayCare(経営分析入所/通所設定)を追加 BEBusinessAnalysisEnterDayCare</param>
        /// <returns>処理したBEBusinessAnalysisEnterDayCare</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEBusinessAnalysisEnterDayCare Insert(BEBusinessAnalysisEnterDayCare beInsert)
        {
            BusinessAnalysisEnterDayCareGateway gateway = new BusinessAnalysisEnterDayCareGateway();

            // Passes the key pair and the enum cast to short, the same column types the batch
            // paths declare; the same entity object is returned.
            gateway.Insert(beInsert.MgrId, beInsert.BuId, (short)beInsert.EnterDayCare);
            
            return beInsert;
        }

        /// <summary>
        /// BusinessAnalysisEnterDayCare(経営分析入所/通所設定)行削除
        /// </summary>
        /// <param name="beDelete">BusinessAnalysisEnterDayCare(経営分析入所/通所設定) BEBusinessAnalysisEnterDayCare</param>
        ///<returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEBusinessAnalysisEnterDayCare beDelete)
        {
            BusinessAnalysisEnterDayCareGateway gateway = new BusinessAnalysisEnterDayCareGateway();

            // Deletes by the entity's key pair alone; EnterDayCare plays no part.
            return gateway.Delete(beDelete.MgrId, beDelete.BuId);
        }

        /// <summary>
        /// BusinessAnalysisEnterDayCare(経営分析入所/通所設定)行削除
        /// </summary>
        /// <param name="mgrId">MgrId</param>
        /// <param name="buId">BuId</param>
        ///<returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int mgrId, int buId)
        {
            BusinessAnalysisEnterDayCareGateway gateway = new BusinessAnalysisEnterDayCareGateway();

            // Does the same as the entity overload, for callers holding only the keys.
            return gateway.Delete(mgrId, buId);
        }

        /// <summary>
        /// BusinessAnalysisEnterDayCare(経営分析入所/通所設定)行更新
        /// </summary>
        /// <param name="beUpdate">BusinessAnalysisEnterDayCare(経営分析入所/通所設定) BEBusinessAnalysisEnterDayCare</param>
        /// <param name="updatedCount">更新行数</param>
        /// <returns>変更したBEBusinessAnalysisEnterDayCare</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEBusinessAnalysisEnterDayCare Update(BEBusinessAnalysisEnterDayCare beUpdate, out int updatedCount)
        {
            BusinessAnalysisEnterDayCareGateway gateway = new BusinessAnalysisEnterDayCareGateway();

            // The row is found by MgrId and BuId, and only EnterDayCare is written. updatedCount
            // takes the gateway's return value, while the entity returned is simply the one passed
            // in.
            updatedCount = gateway.Update(beUpdate.MgrId, beUpdate.BuId, (short)beUpdate.EnterDayCare);

            return beUpdate;
        }
        #endregion
    }
}
