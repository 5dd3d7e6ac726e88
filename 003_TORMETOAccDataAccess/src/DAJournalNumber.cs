/*
 * Reads and writes rows of the JournalNumber table, each holding a number type, three nullable
 * owner ids, twelve monthly Int32 counters and an update time. Writes go through batch paths: a
 * multi-row insert that draws new ids from DAIdGenerator, a prepared UPDATE reused for each
 * entity, and DELETEs filtered by id list or by area user. Reads build a SELECT from the gateway's
 * select phrase plus optional filters and an optional row lock, then map each row positionally in
 * CreateFromReader. Every column list here (insert descriptors, update parameters, reader
 * positions and gateway arguments) follows one fixed column order, so adding or moving a column
 * means changing all of them together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 月別自動付番カウンタテーブルのデータアクセスクラスです
    /// </summary>
    [ExceptionContext("月別自動付番カウンタ", "DAJNU", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAJournalNumber : ContextBoundObject
    {
        /// <summary>
        /// Same text as the first argument of the ExceptionContext attribute on the class.
        /// </summary>
        internal const string Info = "月別自動付番カウンタ";
        /// <summary>
        /// Same code as the second argument of the ExceptionContext attribute; keep the two in
        /// step.
        /// </summary>
        internal const string ErrCode = "DAJNU";

        /// <summary>
        /// 月別自動付番カウンタの一括削除
        /// </summary>
        /// <param name="beJournalNumberList">月別自動付番カウンタエンティティリスト</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchDelete(List<BEJournalNumber> beJournalNumberList)
        {
            // Deletes every row whose Id appears among the given entities, in a single statement
            // run inside the required transaction.
            var db = new Database();
            var journalNumberGateway = new JournalNumberGateway();
            var whereQueryBuilder = new WhereQueryBuilder(string.Format("DELETE FROM {0}", journalNumberGateway.TableName));
            // Entities with Id 0 are dropped before the condition is built, so for Ids {5, 0, 9}
            // only 5 and 9 reach the DELETE.
            whereQueryBuilder.AppendCollection<int>(
                "Id",
                beJournalNumberList
                    .Where(beJournalNumber => beJournalNumber.Id != 0)
                    .Select(beJournalNumber => beJournalNumber.Id)
                    .ToList());
            // The return value is whatever ExecuteCommand reports for the DELETE, which the
            // summary documents as the deleted row count.
            return db.ExecuteCommand(whereQueryBuilder.ToString(), whereQueryBuilder.GetParameterArray()); // クエリ実行
        }
        /// <summary>
        /// 月別自動付番カウンタの一括削除
        /// </summary>
        /// <param name="areaUserId">エリアユーザId</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchDelete(int areaUserId)
        {
            // Deletes the rows restricted by the given AreaUserId in one statement, without
            // reading them first.
            var db = new Database();
            var journalNumberGateway = new JournalNumberGateway();
            var whereQueryBuilder = new WhereQueryBuilder(string.Format("DELETE FROM {0}", journalNumberGateway.TableName));
            // The id is added to the WHERE clause through the builder, so it travels as a command
            // parameter rather than as text inside the SQL.
            whereQueryBuilder.Append<Int32>(
                "AreaUserId",
                areaUserId);
            return db.ExecuteCommand(whereQueryBuilder.ToString(), whereQueryBuilder.GetParameterArray()); // クエリ実行
        }
        /// <summary>
        /// 月別自動付番カウンタの一括登録
        /// </summary>
        /// <param name="beInsertList">月別自動付番カウンタエンティティリスト</param>
        /// <returns>登録結果</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalNumber> BatchInsert(List<BEJournalNumber> beInsertList)
        {
            // A null or empty input yields a fresh empty list, not the input itself, so callers
            // never get null back from this method.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BEJournalNumber>();
            }
            // One descriptor per column, in table order; each row of the batch contributes one
            // parameter per descriptor.
            List<BatchCommandData<BEJournalNumber>> commandDataList = this.CreateInsertCommandDataList();

            // Only entities still carrying Id 0 need a new key, so with three new and two existing
            // entities three ids are requested.
            int cntEntities = beInsertList.Count(beJournalNumber => beJournalNumber.Id == 0);
            // The id range is reserved before any row is written; if the insert later fails the
            // transaction decides whether the reservation persists.
            int newId = new DAIdGenerator().New("JournalNumber", cntEntities);
            // With 18 descriptors, a batch of 10 rows binds 180 parameters per statement.
            var batchInsert = new BatchInsertCommand<BEJournalNumber>(
                "JournalNumber",
                10,  // 10rows - 3000 params / 255 params
                commandDataList,
                null,
                newId);
            // The batch command reads values straight from the caller's entities, and the same
            // list object is returned, so any ids it assigns are visible through the caller's
            // references.
            batchInsert.Execute(beInsertList);
            return beInsertList;
        }

        /// <summary>
        /// 月別自動付番カウンタの一括更新
        /// </summary>
        /// <param name="beUpdateList">月別自動付番カウンタエンティティリスト</param>
        /// <returns>更新結果</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalNumber> BatchUpdate(List<BEJournalNumber> beUpdateList)
        {
            // Null or empty input is returned as given, so a null argument produces a null result
            // here, unlike BatchInsert.
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                return beUpdateList;
            }
            // Builds one parameterised UPDATE, prepares it once, and executes it once per entity
            // with that entity's values.
            var db = new Database();
            var updateCommand = new UpdateCommandBuilder("JournalNumber");
            // The WHERE builder shares the update builder's buffer and parameter list, so the Id
            // condition lands at the end of the same SQL and its parameter comes last.
            var whereQuery = new WhereQueryBuilder(updateCommand.Buffer, updateCommand.Parameters);
            // Taken once so that every row in this batch receives the identical update timestamp.
            var updateTime = DateTime.Now;

            // The order of these Append calls defines the parameter order: 17 SET columns followed
            // by the Id from the WHERE clause, 18 in all.
            updateCommand.Append("NumberType", DbType.Int16);
            updateCommand.Append("MgrId", DbType.Int32);
            updateCommand.Append("BuGroupId", DbType.Int32);
            updateCommand.Append("AreaUserId", DbType.Int32);
            updateCommand.Append("Month1", DbType.Int32);
            updateCommand.Append("Month2", DbType.Int32);
            updateCommand.Append("Month3", DbType.Int32);
            updateCommand.Append("Month4", DbType.Int32);
            updateCommand.Append("Month5", DbType.Int32);
            updateCommand.Append("Month6", DbType.Int32);
            updateCommand.Append("Month7", DbType.Int32);
            updateCommand.Append("Month8", DbType.Int32);
            updateCommand.Append("Month9", DbType.Int32);
            updateCommand.Append("Month10", DbType.Int32);
            updateCommand.Append("Month11", DbType.Int32);
            updateCommand.Append("Month12", DbType.Int32);
            updateCommand.Append("UpdateTime", DbType.DateTime);

            // Must come after every SET column, since the values passed per entity end with Id.
            whereQuery.Append("Id", DbType.Int32);

            // Preparing here fixes the SQL text and parameter types, and each later execution only
            // supplies values.
            db.CreatePreparedCommand(updateCommand.ToString(), updateCommand.GetParameterArray());
            beUpdateList.ForEach(beUpdate =>
            {
                // The shared timestamp is written back onto the caller's entity before it is sent,
                // so the returned list reflects what was stored.
                beUpdate.UpdateTime = updateTime;
                // Values are positional and must match the Append order above exactly; the three
                // owner ids go through TableGateway.ToDBInt, as in the insert path.
                db.ExecutePreparedCommand(
                    beUpdate.NumberType,
                    TableGateway.ToDBInt(beUpdate.MgrId),
                    TableGateway.ToDBInt(beUpdate.BuGroupId),
                    TableGateway.ToDBInt(beUpdate.AreaUserId),
                    beUpdate.Month1,
                    beUpdate.Month2,
                    beUpdate.Month3,
                    beUpdate.Month4,
                    beUpdate.Month5,
                    beUpdate.Month6,
                    beUpdate.Month7,
                    beUpdate.Month8,
                    beUpdate.Month9,
                    beUpdate.Month10,
                    beUpdate.Month11,
                    beUpdate.Month12,
                    beUpdate.UpdateTime,
                    beUpdate.Id
                    );
            });
            // Releases the prepared command once all entities are processed; if an execution
            // throws, this line is not reached.
            db.ClearPreparedCommand();

            return beUpdateList;
        }

        /// <summary>
        /// Lists the column descriptors for BatchInsert in the same column order that
        /// CreateFromReader reads; the list has 18 entries.
        /// </summary>
        private List<BatchCommandData<BEJournalNumber>> CreateInsertCommandDataList()
        {
            return new List<BatchCommandData<BEJournalNumber>>()
            {
                this.CreateIdCommandData(),
                this.CreateNumberTypeCommandData(),
                this.CreateMgrIdCommandData(),
                this.CreateBuGroupIdCommandData(),
                this.CreateAreaUserIdCommandData(),
                this.CreateMonth1CommandData(),
                this.CreateMonth2CommandData(),
                this.CreateMonth3CommandData(),
                this.CreateMonth4CommandData(),
                this.CreateMonth5CommandData(),
                this.CreateMonth6CommandData(),
                this.CreateMonth7CommandData(),
                this.CreateMonth8CommandData(),
                this.CreateMonth9CommandData(),
                this.CreateMonth10CommandData(),
                this.CreateMonth11CommandData(),
                this.CreateMonth12CommandData(),
                this.CreateUpdateTimeCommandData(),
            };
        }

        /// <summary>
        /// The Id value is read from the entity as it stands when the batch runs; id assignment for
        /// new rows is left to the batch command and the id passed to it.
        /// </summary>
        private BatchCommandData<BEJournalNumber> CreateIdCommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "Id",
                DbType.Int32,
                null,
                beJournalNumber => beJournalNumber.Id);
        }

        /// <summary>
        /// NumberType is held as an enum on the entity and cast to Int16 to match the DbType.Int16
        /// column.
        /// </summary>
        private BatchCommandData<BEJournalNumber> CreateNumberTypeCommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "NumberType",
                DbType.Int16,
                null,
                beJournalNumber => (Int16)beJournalNumber.NumberType);
        }

        /// <summary>
        /// Owner ids pass through TableGateway.ToDBInt before binding, the same conversion used by
        /// both update paths.
        /// </summary>
        private BatchCommandData<BEJournalNumber> CreateMgrIdCommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "MgrId",
                DbType.Int32,
                null,
                beJournalNumber => TableGateway.ToDBInt(beJournalNumber.MgrId));
        }

        private BatchCommandData<BEJournalNumber> CreateBuGroupIdCommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "BuGroupId",
                DbType.Int32,
                null,
                beJournalNumber => TableGateway.ToDBInt(beJournalNumber.BuGroupId));
        }

        private BatchCommandData<BEJournalNumber> CreateAreaUserIdCommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "AreaUserId",
                DbType.Int32,
                null,
                beJournalNumber => TableGateway.ToDBInt(beJournalNumber.AreaUserId));
        }

        /// <summary>
        /// Each monthly counter is bound directly as an Int32 with no conversion.
        /// </summary>
        private BatchCommandData<BEJournalNumber> CreateMonth1CommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "Month1",
                DbType.Int32,
                null,
                beJournalNumber => beJournalNumber.Month1);
        }

        private BatchCommandData<BEJournalNumber> CreateMonth2CommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "Month2",
                DbType.Int32,
                null,
                beJournalNumber => beJournalNumber.Month2);
        }

        private BatchCommandData<BEJournalNumber> CreateMonth3CommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "Month3",
                DbType.Int32,
                null,
                beJournalNumber => beJournalNumber.Month3);
        }

        private BatchCommandData<BEJournalNumber> CreateMonth4CommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "Month4",
                DbType.Int32,
                null,
                beJournalNumber => beJournalNumber.Month4);
        }

        private BatchCommandData<BEJournalNumber> CreateMonth5CommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "Month5",
                DbType.Int32,
                null,
                beJournalNumber => beJournalNumber.Month5);
        }

        private BatchCommandData<BEJournalNumber> CreateMonth6CommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "Month6",
                DbType.Int32,
                null,
                beJournalNumber => beJournalNumber.Month6);
        }

        private BatchCommandData<BEJournalNumber> CreateMonth7CommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "Month7",
                DbType.Int32,
                null,
                beJournalNumber => beJournalNumber.Month7);
        }

        private BatchCommandData<BEJournalNumber> CreateMonth8CommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "Month8",
                DbType.Int32,
                null,
                beJournalNumber => beJournalNumber.Month8);
        }

        private BatchCommandData<BEJournalNumber> CreateMonth9CommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "Month9",
                DbType.Int32,
                null,
                beJournalNumber => beJournalNumber.Month9);
        }

        private BatchCommandData<BEJournalNumber> CreateMonth10CommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "Month10",
                DbType.Int32,
                null,
                beJournalNumber => beJournalNumber.Month10);
        }

        private BatchCommandData<BEJournalNumber> CreateMonth11CommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "Month11",
                DbType.Int32,
                null,
                beJournalNumber => beJournalNumber.Month11);
        }

        private BatchCommandData<BEJournalNumber> CreateMonth12CommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "Month12",
                DbType.Int32,
                null,
                beJournalNumber => beJournalNumber.Month12);
        }

        /// <summary>
        /// UpdateTime is converted with TableGateway.ToDBDateTime; BatchInsert does not set it, so
        /// whatever the entity holds is written.
        /// </summary>
        private BatchCommandData<BEJournalNumber> CreateUpdateTimeCommandData()
        {
            return new BatchCommandData<BEJournalNumber>(
                "UpdateTime",
                DbType.DateTime,
                null,
                beJournalNumber => TableGateway.ToDBDateTime(beJournalNumber.UpdateTime));
        }

        /// <summary>
        /// 月別自動付番カウンタの登録（未実装）
        /// </summary>
        /// <param name="beInsert">月別自動付番カウンタエンティティ</param>
        /// <returns>登録結果</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEJournalNumber Insert(BEJournalNumber beInsert)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 月別自動付番カウンタの削除（未実装）
        /// </summary>
        /// <param name="beDelete">月別自動付番カウンタエンティティ</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEJournalNumber beDelete)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 月別自動付番カウンタの削除（未実装）
        /// </summary>
        /// <param name="id">月別自動付番カウンタID</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 月別自動付番カウンタ情報の検索
        /// </summary>
        /// <param name="beCondition">月別自動付番カウンタ検索条件</param>
        /// <returns>月別自動付番カウンタ件数</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEJournalNumberCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// DB項目からエンティティを生成
        /// </summary>
        /// <param name="reader">DB項目</param>
        /// <returns>月別自動付番カウンタエンティティ</returns>
        protected static BEJournalNumber CreateFromReader(IDataReader reader)
        {
            // Reads columns strictly by position, 0 through 17, so the gateway's select phrase
            // must list them in this order.
            BEJournalNumber beJournalNumber = new BEJournalNumber();
            // Post-incremented after each read, so every field consumes exactly one column.
            int index = 0;
            beJournalNumber.Id = reader.GetInt32(index++);
            // The stored Int16 is cast back to MonthNumberType without a range check, so any
            // stored number becomes an enum value.
            beJournalNumber.NumberType = (MonthNumberType)reader.GetInt16(index++);
            // The three owner ids use TableGateway.FromDBInt, the read-side counterpart of the
            // ToDBInt used on writes.
            beJournalNumber.MgrId = TableGateway.FromDBInt(reader, index++);
            beJournalNumber.BuGroupId = TableGateway.FromDBInt(reader, index++);
            beJournalNumber.AreaUserId = TableGateway.FromDBInt(reader, index++);
            beJournalNumber.Month1 = reader.GetInt32(index++);
            beJournalNumber.Month2 = reader.GetInt32(index++);
            beJournalNumber.Month3 = reader.GetInt32(index++);
            beJournalNumber.Month4 = reader.GetInt32(index++);
            beJournalNumber.Month5 = reader.GetInt32(index++);
            beJournalNumber.Month6 = reader.GetInt32(index++);
            beJournalNumber.Month7 = reader.GetInt32(index++);
            beJournalNumber.Month8 = reader.GetInt32(index++);
            beJournalNumber.Month9 = reader.GetInt32(index++);
            beJournalNumber.Month10 = reader.GetInt32(index++);
            beJournalNumber.Month11 = reader.GetInt32(index++);
            beJournalNumber.Month12 = reader.GetInt32(index++);
            // Column 17, the last one read.
            beJournalNumber.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return beJournalNumber;
        }

        /// <summary>
        /// 検索条件付加
        /// </summary>
        /// <param name="whereQuery">検索クエリ</param>
        /// <param name="beCondition">月別自動付番カウンタ検索条件</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEJournalNumberCondition beCondition)
        {
            // A null condition adds no filters, leaving the query unrestricted.
            if (beCondition == null)
            {
                return;
            }
            // Each Append receives an operator, a column, a single value and a collection, so one
            // call can express either a single-value comparison or a collection filter.
            whereQuery.Append(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            whereQuery.Append(beCondition.NumberTypeOperator, "NumberType", beCondition.NumberType, beCondition.NumberTypeCollection);
            // The three owner-id filters pass an extra 0 argument that the Id and NumberType
            // filters do not.
            whereQuery.Append(beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection, 0);
            whereQuery.Append(beCondition.BuGroupIdOperator, "BuGroupId", beCondition.BuGroupId, beCondition.BuGroupIdCollection, 0);
            whereQuery.Append(beCondition.AreaUserIdOperator, "AreaUserId", beCondition.AreaUserId, beCondition.AreaUserIdCollection, 0);
        }

        /// <summary>
        /// 月別自動付番カウンタ情報の検索
        /// </summary>
        /// <param name="beCondition">月別自動付番カウンタ検索条件</param>
        /// <param name="withUpdlock">アップデートロックの有無</param>
        /// <returns>月別自動付番カウンタリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalNumber> Select(BEJournalNumberCondition beCondition, bool withUpdlock)
        {
            // Builds the SELECT text in one StringBuilder, adds the optional lock and filters,
            // then maps every returned row.
            List<BEJournalNumber> beJournalNumbers = new List<BEJournalNumber>();
            var journalNumber = new JournalNumberGateway();

            var expr = new StringBuilder();
            // The WHERE builder writes into the same StringBuilder, so filter text follows
            // whatever has already been appended to expr.
            var expressionWhere = new WhereQueryBuilder(expr);

            // 自動付番カウンタテーブルの取得
            expr.Append(journalNumber.SelectPhrase);
            if (withUpdlock)
            {
                // Placed before the WHERE clause, where a SQL Server table hint has to follow the
                // table reference.
                expr.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // where Coondition
            if (beCondition != null)
            {
                // Runs only for a non-null condition, though AppendWherePhrase itself also ignores
                // null.
                AppendWherePhrase(expressionWhere, beCondition);
            }

            if (withUpdlock)
            {
                // Placed after the WHERE clause, since a PostgreSQL FOR UPDATE clause ends the
                // statement.
                expr.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The using block disposes the reader even if mapping a row throws.
            using (var reader = journalNumber.ExecuteReader(expr, expressionWhere.Parameters))
            {
                while (reader.Read())
                {
                    // One entity per row, kept in the order the database returns them; no ORDER BY
                    // is added here.
                    beJournalNumbers.Add(CreateFromReader(reader));
                }
            }

            return beJournalNumbers;
        }

        /// <summary>
        /// 月別自動付番カウンタ情報の検索
        /// </summary>
        /// <param name="beCondition">月別自動付番カウンタ検索条件</param>
        /// <returns>月別自動付番カウンタリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalNumber> Select(BEJournalNumberCondition beCondition)
        {
            // Convenience overload that reads without a row lock.
            return this.Select(beCondition, false);
        }

        /// <summary>
        /// 月別自動付番カウンタ情報の更新
        /// </summary>
        /// <param name="beUpdate">月別自動付番カウンタエンティティ</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>月別自動付番カウンタエンティティ</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEJournalNumber Update(BEJournalNumber beUpdate, out int updatedCount)
        {
            // Updates a single row through the gateway and reports how many rows were affected
            // through updatedCount.
            JournalNumberGateway journalNumberGateway = new JournalNumberGateway();

            // The caller's entity receives the new timestamp before the write, so it matches the
            // stored value on return.
            beUpdate.UpdateTime = DateTime.Now;
            // Unlike BatchUpdate, the gateway takes Id as its first argument, followed by the
            // columns in table order and the converted timestamp.
            updatedCount = journalNumberGateway.Update(
                beUpdate.Id,
                (Int16)beUpdate.NumberType,
                TableGateway.ToDBInt(beUpdate.MgrId),
                TableGateway.ToDBInt(beUpdate.BuGroupId),
                TableGateway.ToDBInt(beUpdate.AreaUserId),
                beUpdate.Month1,
                beUpdate.Month2,
                beUpdate.Month3,
                beUpdate.Month4,
                beUpdate.Month5,
                beUpdate.Month6,
                beUpdate.Month7,
                beUpdate.Month8,
                beUpdate.Month9,
                beUpdate.Month10,
                beUpdate.Month11,
                beUpdate.Month12,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime));
            // The same instance passed in is returned, now carrying the new UpdateTime.
            return beUpdate;
        }
    }
}
