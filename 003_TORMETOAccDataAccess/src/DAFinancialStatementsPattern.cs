/*
 * Reads and writes three related tables of financial statement patterns: a header table, a layout
 * table and an edit table, through FinancialStatementsPatternGateway. Each select method puts its
 * SQL together in one StringBuilder in a fixed order: the gateway's select phrase, an optional
 * lock hint, WHERE conditions from a condition entity, then ORDER BY. It then maps each row to an
 * entity with a matching CreateFromReader method. Update and insert methods stamp UpdateTime with
 * the local clock before writing and return the same entity they were given. The edit table can
 * also be bulk deleted by master IDs, with the column chosen by the kind of master item.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.DataAccess;
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 1591

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// The exception, logging and session attributes on this ContextBoundObject are applied by the
    /// framework's context; Info and ErrCode are passed to ExceptionContext to identify errors
    /// raised here.
    /// </summary>
    [ExceptionContext(DAFinancialStatementsPattern.Info, DAFinancialStatementsPattern.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext()]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAFinancialStatementsPattern : System.ContextBoundObject
    {
        internal const string Info = "決算書パターン";
        internal const string ErrCode = "DAFSP";

        /// <summary>
        /// decides increase count to avoid proccess stop when executing update to the massive piece of data
        /// </summary>
        private const int BatchInsertBlockCount_Edit = 100;

        public DAFinancialStatementsPattern()
        {
        }

        #region #region 決算書パターン (FinancialStatementsHeader)

        /// <summary>
        /// Reads columns by position, so the column order of the header select phrase must stay Id,
        /// Name, ProductType, LayoutPattern, Pattern, Version, UpdateTime. The two enum fields are
        /// read as 16-bit integers and cast, so the database columns must be smallint-sized for
        /// GetInt16 to succeed.
        /// </summary>
        protected static BEFinancialStatementsHeader CreateFromReaderHeader(IDataReader reader)
        {
            var be = new BEFinancialStatementsHeader();

            int index = 0;

            be.Id = reader.GetInt32(index++);
            be.Name = TableGateway.FromDBString(reader, index++);
            be.ProductType = (NpcProductType)reader.GetInt16(index++);
            be.LayoutPattern = (AccLayoutPatternType)reader.GetInt16(index++);
            be.Pattern = reader.GetInt32(index++);
            be.Version = reader.GetInt32(index++);
            be.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return be;
        }

        /// <summary>
        /// Adds one condition per field through WhereQueryBuilderHelper, using the operator, single
        /// value and collection carried by the condition entity. The DataPattern properties map to
        /// the column named Pattern, not DataPattern.
        /// </summary>
        protected static void AppendWherePhraseHeader(WhereQueryBuilder whereQuery, BEFinancialStatementsHeaderCondition beCondition)
        {
            // 条件未指定ならなにもしない
            if (beCondition == null) { return; }

            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.ProductTypeOperator, "ProductType", beCondition.ProductType, beCondition.ProductTypeCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.LayoutPatternOperator, "LayoutPattern", beCondition.LayoutPattern, beCondition.LayoutPatternCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.DataPatternOperator, "Pattern", beCondition.DataPattern, beCondition.DataPatternCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.VersionOperator, "Version", beCondition.Version, beCondition.VersionCollection);

        }

        /// <summary>
        /// Builds the header query in SQL order and returns rows in reader order. When withUpdlock
        /// is true, two lock hints are appended: the SQL Server one right after the select phrase,
        /// where a table hint sits, and the PostgreSQL one at the very end, after ORDER BY, where
        /// FOR UPDATE must go.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEFinancialStatementsHeader> SelectHeader(BEFinancialStatementsHeaderCondition beCondition, bool withUpdlock)
        {
            List<BEFinancialStatementsHeader> tempList = new List<BEFinancialStatementsHeader>();
            FinancialStatementsPatternGateway gateway = new FinancialStatementsPatternGateway(FinancialStatementsPatternGateway.TableNameHeader);

            StringBuilder select = new StringBuilder();
            // whereBuilder wraps the same StringBuilder, so conditions land in the SQL at the
            // point AppendWherePhraseHeader is called, after the select phrase and any SQL Server
            // hint and before ORDER BY.
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(select);

            select.Append(gateway.SelectPhrase);
            if (withUpdlock) { select.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate)); }

            if (beCondition != null) { AppendWherePhraseHeader(whereBuilder, beCondition); }

            #region Order byの取得

            var orderbyList = new List<string>();
            // With no condition the order defaults to Name; an OrderBy value other than Id or Name
            // leaves orderbyList empty, and no ORDER BY clause is written at all.
            var orderbyPhrase = (beCondition != null) ? beCondition.OrderBy : BEFinancialStatementsHeaderCondition.OrderByType.Name;

            switch (orderbyPhrase)
            {
                case BEFinancialStatementsHeaderCondition.OrderByType.Id:
                    orderbyList.AddRange(new string[] { "Id" });
                    break;
                case BEFinancialStatementsHeaderCondition.OrderByType.Name:
                    orderbyList.AddRange(new string[] { "Name" });
                    break;
            }

            if (orderbyList.Count > 0)
            {
                // Ascending unless a condition is given with OrderByDirection false. Example:
                // OrderBy Name with OrderByDirection false yields " ORDER BY Name DESC"; a null
                // condition yields " ORDER BY Name ASC".
                var ascdesc = (beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC";
                var orderbyPart = " ORDER BY " + string.Join(", ", orderbyList.ConvertAll(s => s + ascdesc).ToArray());
                select.Append(orderbyPart);
            }

            #endregion

            if (withUpdlock) { select.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate)); }

            // The WHERE parameters collected by whereBuilder are bound here; the reader is
            // disposed even if mapping a row throws.
            using (IDataReader reader = gateway.ExecuteReader(select, whereBuilder.Parameters))
            {
                while (reader.Read()) { tempList.Add(CreateFromReaderHeader(reader)); }
            }

            return tempList;
        }

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEFinancialStatementsHeader> SelectHeader(BEFinancialStatementsHeaderCondition beCondition)
        {
            // Plain read with no row lock.
            return SelectHeader(beCondition, false);
        }

        /// <summary>
        /// Writes every header column by Id and reports through updatedCount the count the gateway
        /// returns. UpdateTime on the passed entity is overwritten with the current local time
        /// before the write, so the caller sees the stamped value on the returned object, which is
        /// the same instance.
        /// </summary>
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEFinancialStatementsHeader UpdateHeader(BEFinancialStatementsHeader beUpdate, out int updatedCount)
        {
            FinancialStatementsPatternGateway gateway = new FinancialStatementsPatternGateway(FinancialStatementsPatternGateway.TableNameHeader);

            beUpdate.UpdateTime = DateTime.Now;
            updatedCount = gateway.UpdateHeader(beUpdate.Id, beUpdate.Name, (short)beUpdate.ProductType, (short)beUpdate.LayoutPattern, beUpdate.Pattern, beUpdate.Version, TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }

        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEFinancialStatementsHeader> BatchUpdateHeaderUpdateTime(List<BEFinancialStatementsHeader> beUpdates, out int updatedCount)
        {
            // A null or empty list short-circuits with count 0 and returns a new empty list rather
            // than the argument.
            if (beUpdates == null || beUpdates.Count == 0)
            {
                updatedCount = 0;
                return new List<BEFinancialStatementsHeader>();
            }

            // Sets only the UpdateTime column, keyed on Id, for each entity. Unlike UpdateHeader,
            // this method does not stamp the time itself: each row receives whatever UpdateTime
            // the caller already put on the entity.
            var executer = new BatchUpdateCommand<BEFinancialStatementsHeader>(
                        FinancialStatementsPatternGateway.TableNameHeader,
                        10,
                        new List<BatchCommandData<BEFinancialStatementsHeader>>()
                        {
                            new BatchCommandData<BEFinancialStatementsHeader>("UpdateTime", DbType.DateTime, null, header => TableGateway.ToDBDateTime(header.UpdateTime)),
                        },
                        null,
                        new List<BatchCommandData<BEFinancialStatementsHeader>>()  
                        {   
                            new BatchCommandData<BEFinancialStatementsHeader>("Id", DbType.Int32, null, header => header.Id),
                        });
            // Returns the input list itself; updatedCount is whatever the batch command reports.
            updatedCount = executer.Execute(beUpdates);
            return beUpdates;
        }

        #endregion

        #region #region 決算書レイアウト (FinancialStatementsLayout)

        /// <summary>
        /// Positional mapping of the layout row; the gateway's layout select phrase must list these
        /// 17 columns in exactly this order. GroupType is read as a 64-bit integer, while the
        /// enum-typed columns are read as 16-bit integers.
        /// </summary>
        protected static BEFinancialStatementsLayout CreateFromReaderLayout(IDataReader reader)
        {
            var be = new BEFinancialStatementsLayout();

            int index = 0;

            be.Id = reader.GetInt32(index++);
            be.FinancialStatementsHeaderId = reader.GetInt32(index++);
            be.OrderNumber = reader.GetInt32(index++);
            be.NpcPaperType = (NpcPaperType)reader.GetInt16(index++);
            be.DisplayItemType = (FsDisplayItemType)reader.GetInt16(index++);
            be.Indent = (IndentCount)reader.GetInt16(index++);
            be.Layer = reader.GetInt32(index++);
            be.GroupCategory = (GroupCategory)reader.GetInt16(index++);
            be.GroupType = reader.GetInt64(index++);
            be.DrCrMode = (DrCrMode)reader.GetInt16(index++);
            be.ItemCode = TableGateway.FromDBString(reader, index++);
            be.ItemName = TableGateway.FromDBString(reader, index++);
            be.ItemNamePrefixType = (LayoutItemNamePrefixType)reader.GetInt16(index++);
            be.ItemNameSuffix = TableGateway.FromDBString(reader, index++);
            be.CalculationOutputType = (CalculationOutputType)reader.GetInt16(index++);
            be.Version = reader.GetInt32(index++);
            be.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return be;
        }

        /// <summary>
        /// Shared by SelectLayout and SelectEdit, since both tables carry Id,
        /// FinancialStatementsHeaderId and PaperType columns. The entity's NpcPaperType values
        /// filter the PaperType column.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEFinancialStatementsLayoutAndEditCondition beCondition)
        {
            // 条件未指定ならなにもしない
            if (beCondition == null) { return; }

            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.FinancialStatementsHeaderIdOperator, "FinancialStatementsHeaderId", beCondition.FinancialStatementsHeaderId, beCondition.FinancialStatementsHeaderIdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.PaperTypeOperator, "PaperType", beCondition.NpcPaperType, beCondition.NpcPaperTypeCollection);
        }

        /// <summary>
        /// Returns each paper type found in the layout table once, because of DISTINCT, with no
        /// ORDER BY, so the order is the database's. beCondition is dereferenced without a null
        /// check, so a null condition throws. Unlike AppendWherePhrase, the header ID filter passes
        /// no collection and only the single value and operator apply, and the Id condition is
        /// ignored.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<NpcPaperType> SelectPaperType(BEFinancialStatementsLayoutAndEditCondition beCondition)
        {
            StringBuilder selectStr = new StringBuilder();
            selectStr.Append("SELECT DISTINCT PaperType FROM FinancialStatementsLayout");
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(selectStr);
            // whereBuilder was created after the SELECT text was appended, so its conditions
            // follow the FROM clause directly.
            WhereQueryBuilderHelper.Append(whereBuilder, beCondition.FinancialStatementsHeaderIdOperator, "FinancialStatementsHeaderId", beCondition.FinancialStatementsHeaderId, null);
            WhereQueryBuilderHelper.Append(whereBuilder, beCondition.PaperTypeOperator, "PaperType", beCondition.NpcPaperType, beCondition.NpcPaperTypeCollection);

            List<NpcPaperType> tempList = new List<NpcPaperType>();

            FinancialStatementsPatternGateway gateway = new FinancialStatementsPatternGateway(FinancialStatementsPatternGateway.TableNameLayout);
            using (IDataReader reader = gateway.ExecuteReader(selectStr, whereBuilder.Parameters))
            {
                // PaperType is the only selected column, hence ordinal 0 read as a 16-bit integer.
                while (reader.Read())
                    tempList.Add((NpcPaperType)reader.GetInt16(0));
            }
            return tempList;
        }

        /// <summary>
        /// Builds the layout query the same way as SelectHeader, but with no lock option and with
        /// direction handled through DatabaseFactory.GetOrderbyColumn per column.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEFinancialStatementsLayout> SelectLayout(BEFinancialStatementsLayoutAndEditCondition beCondition)
        {
            List<BEFinancialStatementsLayout> tempList = new List<BEFinancialStatementsLayout>();
            FinancialStatementsPatternGateway gateway = new FinancialStatementsPatternGateway(FinancialStatementsPatternGateway.TableNameLayout);

            StringBuilder select = new StringBuilder();
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(select);

            select.Append(gateway.SelectPhrase);

            if (beCondition != null) { AppendWherePhrase(whereBuilder, beCondition); }

            #region Order byの取得

            var orderbyList = new List<string>();
            // Defaults to OrderNumber when no condition is given; any other OrderBy value produces
            // no ORDER BY clause.
            var orderbyPhrase = (beCondition != null) ? beCondition.OrderBy : BEFinancialStatementsLayoutAndEditCondition.OrderByType.OrderNumber;

            switch (orderbyPhrase)
            {
                case BEFinancialStatementsLayoutAndEditCondition.OrderByType.OrderNumber:
                    // Id breaks ties between rows sharing an OrderNumber, so the result order is
                    // stable across calls.
                    orderbyList.AddRange(new string[] { "OrderNumber", "Id" });
                    break;
            }

            if (orderbyList.Count > 0)
            {
                // True when the condition is null or OrderByDirection is true; only an explicit
                // false gives descending. Example: a null condition gives asc = true, and both
                // OrderNumber and Id are passed to GetOrderbyColumn as ascending.
                var asc = !(beCondition != null && !beCondition.OrderByDirection);

                var orderbyPart = new StringBuilder();
                orderbyPart.Append(" ORDER BY ");
                orderbyPart.Append(string.Join(", ", orderbyList.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));
                select.Append(orderbyPart.ToString());
            }

            #endregion

            using (IDataReader reader = gateway.ExecuteReader(select, whereBuilder.Parameters))
            {
                while (reader.Read()) { tempList.Add(CreateFromReaderLayout(reader)); }
            }

            return tempList;
        }

        #endregion

        #region #region 決算書編集 (FinancialStatementsEdit)

        /// <summary>
        /// Positional mapping of the edit row; the edit select phrase must list these ten columns
        /// in this order. The two insert position IDs go through FromDBInt rather than GetInt32, so
        /// they are read through the helper that handles those columns.
        /// </summary>
        protected static BEFinancialStatementsEdit CreateFromReaderEdit(IDataReader reader)
        {
            var be = new BEFinancialStatementsEdit();

            int index = 0;

            be.Id = reader.GetInt32(index++);
            be.FinancialStatementsHeaderId = reader.GetInt32(index++);
            be.FinancialStatementsLayoutId = reader.GetInt32(index++);
            be.OrderNumber = reader.GetInt32(index++);
            be.NpcPaperType = (NpcPaperType)reader.GetInt16(index++);
            be.DisplayItemType = (DisplayItemType)reader.GetInt16(index++);
            be.ItemName = TableGateway.FromDBString(reader, index++);
            be.InsertPositionKmkId = TableGateway.FromDBInt(reader, index++);
            be.InsertPositionHojoId = TableGateway.FromDBInt(reader, index++);
            be.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

            return be;
        }

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEFinancialStatementsEdit> SelectEdit(BEFinancialStatementsLayoutAndEditCondition beCondition)
        {
            List<BEFinancialStatementsEdit> tempList = new List<BEFinancialStatementsEdit>();
            // Same query shape as SelectLayout, applied to the edit table.
            FinancialStatementsPatternGateway gateway = new FinancialStatementsPatternGateway(FinancialStatementsPatternGateway.TableNameEdit);

            StringBuilder select = new StringBuilder();
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(select);

            select.Append(gateway.SelectPhrase);

            if (beCondition != null) { AppendWherePhrase(whereBuilder, beCondition); }

            #region Order byの取得

            var orderbyList = new List<string>();
            var orderbyPhrase = (beCondition != null) ? beCondition.OrderBy : BEFinancialStatementsLayoutAndEditCondition.OrderByType.OrderNumber;

            switch (orderbyPhrase)
            {
                // Unlike the layout query, no Id tiebreak is added, so rows with equal OrderNumber
                // come back in the database's order.
                case BEFinancialStatementsLayoutAndEditCondition.OrderByType.OrderNumber:
                    // 明細はOrderNumberしかない
                    orderbyList.AddRange(new string[] { "OrderNumber" });
                    break;
            }

            if (orderbyList.Count > 0)
            {
                // Same rule as in SelectLayout: descending only when a condition explicitly sets
                // OrderByDirection to false.
                var asc = !(beCondition != null && !beCondition.OrderByDirection);

                var orderbyPart = new StringBuilder();
                orderbyPart.Append(" ORDER BY ");
                orderbyPart.Append(string.Join(", ", orderbyList.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));
                select.Append(orderbyPart.ToString());
            }

            #endregion

            using (IDataReader reader = gateway.ExecuteReader(select, whereBuilder.Parameters))
            {
                while (reader.Read()) { tempList.Add(CreateFromReaderEdit(reader)); }
            }

            return tempList;
        }

        /// <summary>
        /// Assigns a new Id from DAIdGenerator, keyed by the edit table name, overwriting any Id
        /// the caller set, and stamps UpdateTime with the local time. Both values are written back
        /// on the entity, which is returned so the caller learns the generated Id.
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEFinancialStatementsEdit InsertEdit(BEFinancialStatementsEdit beInsert)
        {
            FinancialStatementsPatternGateway gateway = new FinancialStatementsPatternGateway(FinancialStatementsPatternGateway.TableNameEdit);

            DAIdGenerator idControl = new DAIdGenerator();

            beInsert.Id = idControl.New(FinancialStatementsPatternGateway.TableNameEdit);
            beInsert.UpdateTime = System.DateTime.Now;
            // The ID generation must come before this call, because the generated Id is the value
            // inserted.
            gateway.InsertEdit(beInsert.Id, beInsert.FinancialStatementsHeaderId, beInsert.FinancialStatementsLayoutId
                            , beInsert.OrderNumber, (short)beInsert.NpcPaperType, (short)beInsert.DisplayItemType
                            , TableGateway.ToDBString(beInsert.ItemName), TableGateway.ToDBInt(beInsert.InsertPositionKmkId)
                            , TableGateway.ToDBInt(beInsert.InsertPositionHojoId), TableGateway.ToDBDateTime(beInsert.UpdateTime));
            return beInsert;
        }

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteEdit()
        {
            FinancialStatementsPatternGateway gateway = new FinancialStatementsPatternGateway(FinancialStatementsPatternGateway.TableNameEdit);

            // Returns the count reported by the gateway's parameterless delete.
            return gateway.DeleteEdit();
        }

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteEdit(int id)
        {
            FinancialStatementsPatternGateway gateway = new FinancialStatementsPatternGateway(FinancialStatementsPatternGateway.TableNameEdit);

            // Deletes by primary key and returns the gateway's count.
            return gateway.DeleteEdit(id);
        }

        /// <summary>
        /// 決算書編集リストを一括削除します。
        /// </summary>
        /// <param name="entryItemType">勘定科目もしくは補助科目</param>
        /// <param name="idList">マスターIDリスト</param>
        /// <returns>編集データ削除結果</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDeleteFinancialStatementsEdit(EntryItemType entryItemType, List<int> idList)
        {
            // Builds a DELETE on the edit table whose only condition is an IN list over one insert
            // position column. It runs through a new Database instance rather than the gateway and
            // returns the count ExecuteCommand reports.
            var query = new StringBuilder();
            query.AppendFormat("DELETE FROM {0} ", FinancialStatementsPatternGateway.TableNameEdit);

            var whereQuery = new WhereQueryBuilder(query);
            // Column selection happens before execution, so an unsupported entryItemType throws
            // before any SQL is sent.
            AppendWhereQuery_BatchDeleteFinancialStatementsEdit(whereQuery, entryItemType, idList);

            return new Database().ExecuteCommand(query.ToString(), whereQuery.GetParameterArray());
        }

        /// <summary>
        /// Kmk maps to InsertPositionKmkId; Hojo, Bu and Sho all share InsertPositionHojoId.
        /// Example: Bu with IDs 3 and 7 adds an IN condition on InsertPositionHojoId with those two
        /// values. Any other entry type throws TormetoArgumentException.
        /// </summary>
        private void AppendWhereQuery_BatchDeleteFinancialStatementsEdit(WhereQueryBuilder whereQuery, EntryItemType entryItemType, List<int> idList)
        {
            string columnName = string.Empty;

            switch (entryItemType)
            {
                case EntryItemType.Kmk:
                    columnName = "InsertPositionKmkId";
                    break;
                case EntryItemType.Hojo:
                case EntryItemType.Bu:
                case EntryItemType.Sho:
                    columnName = "InsertPositionHojoId";
                    break;
                default:
                    throw new TormetoArgumentException("想定していないマスター項目が指定されました。");
            }

            // With the IN operator the idList collection supplies the values; the 0 fills the
            // single-value argument.
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.IN, columnName, 0, idList);
        }

        /// <summary>
        /// Mirrors UpdateHeader for the edit table: it stamps UpdateTime, writes all columns by Id,
        /// returns the same instance and reports the gateway's count through updatedCount.
        /// </summary>
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEFinancialStatementsEdit UpdateEdit(BEFinancialStatementsEdit beUpdate, out int updatedCount)
        {
            FinancialStatementsPatternGateway gateway = new FinancialStatementsPatternGateway(FinancialStatementsPatternGateway.TableNameEdit);

            beUpdate.UpdateTime = System.DateTime.Now;
            updatedCount = gateway.UpdateEdit(beUpdate.Id, beUpdate.FinancialStatementsHeaderId, beUpdate.FinancialStatementsLayoutId
                , beUpdate.OrderNumber, (short)beUpdate.NpcPaperType, (short)beUpdate.DisplayItemType
                , TableGateway.ToDBString(beUpdate.ItemName), TableGateway.ToDBInt(beUpdate.InsertPositionKmkId)
                , TableGateway.ToDBInt(beUpdate.InsertPositionHojoId), TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }

        #endregion
    }
}
