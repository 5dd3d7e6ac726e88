/*
 * Reads and writes accounting sub-items that are stored across two tables: Hojo rows point through
 * HojoUnionId to a HojoUnion row, and that row holds the code, name, kana, address and invoice
 * fields. Several Hojo rows can share one union row, as SelectCommonHojo shows. The select queries
 * join both tables and add a per-row ShoCount from a grouped subquery; full-row selects also
 * outer-join KmkReference. The reader methods map columns by position, so they depend on the exact
 * column order of those queries. Writes go through the gateways, hand-built UPDATE statements and
 * batch commands, and LocalDatabase.WriteSyncLog records the table and a criteria string such as
 * "Id = 5" or "HojoUnionId = 5".
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.BusinessEntity;

using HojoType = TORMETO.Acc.BusinessEntity.HojoType;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// Runs as a ContextBoundObject that carries exception, logging and session context attributes,
    /// and Info and ErrCode name it in the exception context. Every public method is virtual and
    /// carries MethodException and TransactionSupport attributes.
    /// </summary>
    [ExceptionContext(DAHojo.Info, DAHojo.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAHojo : ContextBoundObject
    {
        /// <summary>
        /// Passed together with ErrCode to the ExceptionContext attribute on the class. The text is
        /// used as it stands.
        /// </summary>
        internal const string Info = "補助中小科目";
        internal const string ErrCode = "DAHJO";
        /// <summary>
        /// Sync-log criteria used by AdjustCodeLengthFillZero, which changes every row of one
        /// HojoType rather than a list of ids. The type is written as its short value.
        /// </summary>
        protected const string SyncLogHojoTypeFormat = "HojoType = {0}";
        
        /// <summary>
        /// Criteria format for sync-log entries keyed by one id, e.g. 5 gives "Id = 5". Depending
        /// on the table being logged, it is used for Hojo ids, HojoUnion ids or KmkReference ids.
        /// </summary>
        private const string SyncLogFormat = "Id = {0}";

        /// <summary>
        /// Alias of the computed count column. The select queries emit it last, and both reader
        /// methods read it as their final column.
        /// </summary>
        private const string ShoCountName = "ShoCount";

        /// <summary>
        /// Block size passed to the batch insert commands for Hojo rows and for KmkReference rows.
        /// </summary>
        private const int BatchInsertBlockCountHojo = 10;
        /// <summary>
        /// Block size passed to BatchInsertCommandHojoUnion.
        /// </summary>
        private const int BatchInsertBlockCountHojoUnion = 10;
        /// <summary>
        /// Block size passed to the batch update command in BatchUpdateOrgId.
        /// </summary>
        private const int BatchUpdateOrgIdBlockCount = 10;
        /// <summary>
        /// Block limit handed to DATool.SplitParameters when a select gets an In condition on
        /// Hojo.Id, which keeps each statement's IN list bounded.
        /// </summary>
        private const int HojoIdInParamBlockMaxCount = 1500;

        #region 検索

        /// <summary>
        /// Adds one condition to the WHERE builder for each filled field of the condition object.
        /// Id and type fields use the Hojo prefix and text fields use the HojoUnion prefix, so any
        /// query this is applied to must join both tables, as every select builder here does. A
        /// null condition adds nothing and leaves the query unfiltered.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEHojoCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }

            // Takes either the single Id or IdCollection, depending on IdOperator. When the
            // operator is In, the select methods split IdCollection into blocks before it reaches
            // this call.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Hojo.Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.HojoTypeOperator, "Hojo.HojoType", beCondition.HojoType);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.KmkIdOperator, "Hojo.KmkId", beCondition.KmkId, beCondition.KmkIdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.CyuIdOperator, "Hojo.CyuId", beCondition.CyuId, beCondition.CyuIdCollection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.BankTransferModeOperator, "Hojo.BankTransferMode", beCondition.BankTransferMode);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.UpdateTimeOperator, "Hojo.UpdateTime", beCondition.UpdateTime);
            // String criteria on code, name and formal name pass the column length declared on
            // BEHojo.
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, "HojoUnion.Code", beCondition.Code, beCondition.CodeCollection, BEHojo.CodeLength);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.ExtendedCodeOperator, "HojoUnion.ExtendedCode", beCondition.ExtendedCode, beCondition.ExtendedCodeCollection);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "HojoUnion.Name", beCondition.Name, beCondition.NameCollection, BEHojo.NameLength);
            // The kana criteria also pass true before the length, unlike the other string
            // criteria.
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.KanaOperator, "HojoUnion.Kana", beCondition.Kana, beCondition.KanaCollection, true, BEHojo.KanaLength);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.FormalNameOperator, "HojoUnion.FormalName", beCondition.FormalName, beCondition.FormalNameCollection, BEHojo.FormalNameLength);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.FormalKanaOperator, "HojoUnion.FormalKana", beCondition.FormalKana, beCondition.FormalKanaCollection, true, BEHojo.FormalKanaLength);
        }

        /// <summary>
        /// Column list for the lighter BEHojoSimple projection. CreateFromReaderSimple reads by
        /// position in exactly this order, so adding, removing or reordering an entry needs the
        /// same change there. HojoType is taken from HojoUnion here, not from Hojo.
        /// </summary>
        private static readonly string[] s_SimpleColumns = new string[]
        {
            "Hojo.Id",
            "HojoUnion.HojoType",
            "HojoUnion.Code",
            "HojoUnion.ExtendedCode",
            "Hojo.KmkId",
            "Hojo.CyuId",
            "Hojo.DrCrMode",
            "Hojo.HojoUnionId",
            "HojoUnion.Kana",
            "HojoUnion.Name",
            "HojoUnion.FormalName",
            "Hojo.DrTaxClassId",
            "Hojo.CrTaxClassId",
            "Hojo.TaxCalcMode",
            "Hojo.TaxRoundMode",
            "Hojo.Reserve1",
            "Hojo.Reserve2",
            "Hojo.Reserve3",
            "Hojo.UpdateTime",
            "HojoUnion.InvoiceIssuerType",
            "HojoUnion.RegistrationNumber",
            "HojoUnion.EInvoiceReceiveMode",
        };

        /// <summary>
        /// Writes a new Code and ExtendedCode to the HojoUnion row given by HojoUnionId, then
        /// stamps every Hojo row on that union with the same new UpdateTime. updatedCount reports
        /// only the HojoUnion update, and it alone decides whether sync-log entries are written for
        /// both tables. Returns the same entity with UpdateTime set to now.
        /// </summary>
        [MethodException(ExceptionVerbType.Cancel)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEHojo ChangeCode(BEHojo beChangeCode, out int updatedCount)
        {
            var query = new StringBuilder();
            // Set before any statement runs, so the returned entity and the Hojo rows written
            // below carry the same timestamp.
            beChangeCode.UpdateTime = DateTime.Now;

            var whereQuery = new WhereQueryBuilder(query);
            // The SET clause goes into the shared StringBuilder first. whereQuery writes its
            // condition into the same buffer afterwards, so the SET text must be appended before
            // any whereQuery.Append call.
            query.AppendFormat("UPDATE {0} SET Code = @Code, ExtendedCode = @ExtendedCode ", HojoUnionGateway.TableNameWhereQuery);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.String, BEHojo.CodeLength, beChangeCode.Code));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, BEHojo.ExtendedCodeLength, beChangeCode.ExtendedCode));
            whereQuery.Append(HojoUnionGateway.ColumnNames.Id, beChangeCode.HojoUnionId);
            // Zero means no HojoUnion row had that id. The Hojo timestamp update below still runs.
            updatedCount = new Database().ExecuteCommand(query.ToString(), whereQuery.GetParameterArray());

            query = new StringBuilder();
            whereQuery = new WhereQueryBuilder(query);
            // Runs whatever updatedCount is, and its own row count is not used.
            query.Append("UPDATE Hojo SET UpdateTime = @UpdateTime");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(beChangeCode.UpdateTime)));
            whereQuery.Append(HojoGateway.ColumnNames.HojoUnionId, beChangeCode.HojoUnionId);
            new Database().ExecuteCommand(query.ToString(), whereQuery.GetParameterArray());
            // Writes two sync-log entries. The Hojo rows are logged by HojoUnionId because more
            // than one Hojo row can share it, and the HojoUnion row is logged by its own Id.
            if (updatedCount > 0)
            {
                var localDatabase = new LocalDatabase();
                localDatabase.WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update, string.Format("HojoUnionId = {0}", beChangeCode.HojoUnionId));
                localDatabase.WriteSyncLog(HojoUnionGateway.TableName, SyncCommandType.Update, string.Format(SyncLogFormat, beChangeCode.HojoUnionId));
            }

            return beChangeCode;
        }

        /// <summary>
        /// Follows the same steps as ChangeCode, but only ExtendedCode is written. Code stays as it
        /// is, and the same UpdateTime stamping and sync-log rule apply.
        /// </summary>
        [MethodException(ExceptionVerbType.Cancel)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEHojo ChangeExtendedCode(BEHojo beChangeCode, out int updatedCount)
        {
            var query = new StringBuilder();
            beChangeCode.UpdateTime = DateTime.Now;

            var whereQuery = new WhereQueryBuilder(query);
            query.AppendFormat("UPDATE {0} SET ExtendedCode = @ExtendedCode", HojoUnionGateway.TableNameWhereQuery);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, BEHojo.ExtendedCodeLength, beChangeCode.ExtendedCode));
            whereQuery.Append(HojoUnionGateway.ColumnNames.Id, beChangeCode.HojoUnionId);
            updatedCount = new Database().ExecuteCommand(query.ToString(), whereQuery.GetParameterArray());

            query = new StringBuilder();
            whereQuery = new WhereQueryBuilder(query);
            query.Append("UPDATE Hojo SET UpdateTime = @UpdateTime");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(beChangeCode.UpdateTime)));
            whereQuery.Append(HojoGateway.ColumnNames.HojoUnionId, beChangeCode.HojoUnionId);
            new Database().ExecuteCommand(query.ToString(), whereQuery.GetParameterArray());
            if (updatedCount > 0)
            {
                var localDatabase = new LocalDatabase();
                localDatabase.WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update, string.Format("HojoUnionId = {0}", beChangeCode.HojoUnionId));
                localDatabase.WriteSyncLog(HojoUnionGateway.TableName, SyncCommandType.Update, string.Format(SyncLogFormat, beChangeCode.HojoUnionId));
            }

            return beChangeCode;
        }

        /// <summary>
        /// Builds the SELECT for BEHojoSimple: the columns in s_SimpleColumns plus ShoCount, with
        /// Hojo inner-joined to HojoUnion so Hojo rows without a union row are dropped. The text is
        /// rebuilt on each access and has no WHERE or ORDER BY; callers append those.
        /// </summary>
        private static string SelectSimpleQuery
        {
            get
            {
                var query = new StringBuilder();
                query.Append("SELECT ");
                for (int i = 0; i < s_SimpleColumns.Length; i++)
                {
                    if (i > 0)
                    {
                        query.Append(", ");
                    }
                    query.Append(s_SimpleColumns[i]);
                }
                // ShoCount is appended after the fixed list, so it is always the last column read.
                query.AppendFormat(", {0}", ShoCountName);
                query.Append(" FROM ");
                query.Append(HojoGateway.TableNameWhereQuery);
                // inner join
                query.Append(" INNER JOIN ");
                query.Append(HojoUnionGateway.TableNameWhereQuery);
                query.Append(" ON ");
                // Joins on Hojo.HojoUnionId = HojoUnion.Id. The derived table C that follows
                // counts Hojo rows per CyuId and is matched on this row's Id. So ShoCount is the
                // number of Hojo rows whose CyuId points at this row: if rows 8 and 9 both have
                // CyuId 5, row 5 gets 2, and a row nothing points at gets NULL from the outer
                // join.
                query.AppendFormat("{0}.{1} = {2}.{3} ", HojoGateway.TableName, HojoGateway.ColumnNames.HojoUnionId, HojoUnionGateway.TableName, HojoUnionGateway.ColumnNames.Id);
                // cyu count
                query.AppendFormat(" LEFT OUTER JOIN (SELECT CyuId AS CCyuId, COUNT(0) AS {0} FROM {1} GROUP BY CyuId) C ON CCyuId = {1}.{2} ", ShoCountName, HojoGateway.TableName, HojoGateway.ColumnNames.Id);
                return query.ToString();
            }
        }

        /// <summary>
        /// Entry point for BEHojoSimple queries. An In condition with a non-empty IdCollection is
        /// split by DATool.SplitParameters at HojoIdInParamBlockMaxCount, and one query runs per
        /// block on a clone, so the caller's condition keeps its full IdCollection. Every other
        /// case runs a single query.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHojoSimple> SelectSimple(BEHojoCondition beCondition)
        {
            var result = new List<BEHojoSimple>();
            // IdCollection is read only after the null check. A null condition takes the else
            // branch and gets an unfiltered query.
            if ((beCondition != null) && (0 < beCondition.IdCollection.Count) && (beCondition.IdOperator == WhereQueryOperator.In))
            {
                // One clone is reused for every block: its IdCollection is cleared and refilled
                // before each SelectSimpleCore call.
                var beClone = beCondition.Clone();
                foreach (var collection in DATool.SplitParameters(beCondition.IdCollection, HojoIdInParamBlockMaxCount))
                {
                    beClone.IdCollection.Clear();
                    beClone.IdCollection.AddRange(collection);
                    // Rows are appended block by block. ORDER BY therefore holds within each block
                    // but not across the combined list, so ids split into two blocks give two
                    // separately sorted runs.
                    result.AddRange(SelectSimpleCore(beClone));
                }
            }
            else
            {
                result.AddRange(SelectSimpleCore(beCondition));
            }
            return result;
        }

        /// <summary>
        /// Runs one BEHojoSimple query: the simple SELECT, the WHERE from AppendWherePhrase, and an
        /// ORDER BY on the HojoUnion Code or Kana column.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        protected virtual List<BEHojoSimple> SelectSimpleCore(BEHojoCondition beCondition)
        {
            var results = new List<BEHojoSimple>();
            var gateway = new HojoGateway();
            var query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);
            // With ByCache set, the gateway reads through a LocalDatabase instead of its default
            // reader.
            if ((beCondition != null) && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }
            query.Append(SelectSimpleQuery);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // With no condition, the flag handed to GetOrderbyColumn is true and the sort column
            // is Code. With a condition, both values come from it.
            var isDescOrder = ((beCondition == null) || beCondition.OrderByDirection);
            var whereOrderByQyery = new StringBuilder();
            // Only the Code and Kana order types add an ORDER BY. Any other OrderBy value leaves
            // the rows in whatever order the database returns.
            switch (beCondition != null ? beCondition.OrderBy : BEHojoCondition.OrderByType.Code)
            {
                case BEHojoCondition.OrderByType.Code:
                    whereOrderByQyery.Append(" ORDER BY ");
                    whereOrderByQyery.Append(DatabaseFactory.GetOrderbyColumn(string.Format("{0}.{1}", HojoUnionGateway.TableName, HojoUnionGateway.ColumnNames.Code), isDescOrder));
                    break;

                case BEHojoCondition.OrderByType.Kana:
                    whereOrderByQyery.Append(" ORDER BY ");
                    whereOrderByQyery.Append(DatabaseFactory.GetOrderbyColumn(string.Format("{0}.{1}", HojoUnionGateway.TableName, HojoUnionGateway.ColumnNames.Kana), isDescOrder));
                    break;
            }
            query.Append(whereOrderByQyery.ToString());

            // whereQuery wrote its conditions into query before the ORDER BY was appended, so the
            // text runs SELECT, WHERE, ORDER BY, and the where builder's Parameters list goes with
            // it.
            using (var reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    results.Add(CreateFromReaderSimple(reader));
                }
            }
            return results;
        }

        /// <summary>
        /// Maps one row of SelectSimpleQuery by position, advancing index after each read. The
        /// reads must follow s_SimpleColumns order, with ShoCount last. Columns read with GetInt32
        /// or GetInt16 are expected to be non-NULL; nullable ints, strings and times go through the
        /// TableGateway.FromDB helpers.
        /// </summary>
        protected static BEHojoSimple CreateFromReaderSimple(IDataReader reader)
        {
            var result = new BEHojoSimple();
            int index = 0;
            result.Id = reader.GetInt32(index++);
            // Short columns are cast straight to their enums with no range check, so an unknown
            // stored value becomes an undefined enum value.
            result.HojoType = (HojoType)reader.GetInt16(index++);
            result.Code = TableGateway.FromDBString(reader, index++);
            result.ExtendedCode = TableGateway.FromDBString(reader, index++);
            result.KmkId = reader.GetInt32(index++);
            result.CyuId = TableGateway.FromDBInt(reader, index++);
            result.DrCrMode = (DrCrMode)reader.GetInt16(index++);
            result.HojoUnionId = reader.GetInt32(index++);
            result.Kana = TableGateway.FromDBString(reader, index++);
            result.Name = TableGateway.FromDBString(reader, index++);
            result.FormalName = TableGateway.FromDBString(reader, index++);
            result.DrTaxClassId = reader.GetInt32(index++);
            result.CrTaxClassId = reader.GetInt32(index++);
            result.TaxCalcMode = (TaxCalcMode)reader.GetInt16(index++);
            result.TaxRoundMode = (TaxRoundType)reader.GetInt16(index++);
            result.Reserve1 = reader.GetInt32(index++);
            result.Reserve2 = reader.GetInt32(index++);
            result.Reserve3 = reader.GetInt32(index++);
            result.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            result.InvoiceIssuerType = (InvoiceIssuerType)reader.GetInt16(index++);
            result.RegistrationNumber = TableGateway.FromDBString(reader, index++);
            // Stored as a short flag: 0 maps to false and any other value to true, matching the 1
            // or 0 that Insert and Update write.
            result.EInvoiceReceiveMode = reader.GetInt16(index++) == 0 ? false : true;
            // NULL when no Hojo row has this row's Id as its CyuId, because of the outer join.
            result.ShoCount = TableGateway.FromDBInt(reader, index++);
            return result;
        }

        /// <summary>
        /// Maps one row of CreateSelectQuery by position. The order is Hojo's gateway columns, then
        /// HojoUnion's columns except Id, then the KmkReference id alias and the reference columns
        /// read by DAKmkReference, then ShoCount. Any change to either gateway's ColumnList or to
        /// that query must be matched here.
        /// </summary>
        protected static BEHojo CreateFromReader(IDataReader reader)
        {
            var result = new BEHojo();
            int index = 0;
            result.Id = reader.GetInt32(index++);
            // The second Hojo column is read only to advance the position and is not kept.
            // HojoType is set later from the HojoUnion column.
            reader.GetInt16(index++);
            result.HojoUnionId = reader.GetInt32(index++);
            result.KmkId = reader.GetInt32(index++);
            result.CyuId = TableGateway.FromDBInt(reader, index++);
            result.DrCrMode = (DrCrMode)reader.GetInt16(index++);
            result.DrTaxClassId = reader.GetInt32(index++);
            result.CrTaxClassId = reader.GetInt32(index++);
            result.TaxCalcMode = (TaxCalcMode)reader.GetInt16(index++);
            result.TaxRoundMode = (TaxRoundType)reader.GetInt16(index++);
            result.BankTransferMode = (BankTransferMode)reader.GetInt16(index++);
            result.OrgId = TableGateway.FromDBInt(reader, index++);
            result.Reserve1 = reader.GetInt32(index++);
            result.Reserve2 = reader.GetInt32(index++);
            result.Reserve3 = reader.GetInt32(index++);
            result.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            result.HojoType = (HojoType)reader.GetInt16(index++);
            result.Code = TableGateway.FromDBString(reader, index++);
            result.ExtendedCode = TableGateway.FromDBString(reader, index++);
            result.Name = TableGateway.FromDBString(reader, index++);
            result.Kana = TableGateway.FromDBString(reader, index++);
            result.FormalName = TableGateway.FromDBString(reader, index++);
            result.FormalKana = TableGateway.FromDBString(reader, index++);
            result.ZipCode = TableGateway.FromDBString(reader, index++);
            result.Address1 = TableGateway.FromDBString(reader, index++);
            result.Address2 = TableGateway.FromDBString(reader, index++);
            result.Tel = TableGateway.FromDBString(reader, index++);
            result.Fax = TableGateway.FromDBString(reader, index++);
            result.CloseDay = reader.GetInt32(index++);
            result.PayDay = reader.GetInt32(index++);
            result.CorporateMyNumber = TableGateway.FromDBString(reader, index++);
            result.InvoiceIssuerType = (InvoiceIssuerType)reader.GetInt16(index++);
            result.RegistrationNumber = TableGateway.FromDBString(reader, index++);
            result.EInvoiceReceiveMode = reader.GetInt16(index++) == 0 ? false : true;
            // Comes from the outer join on KmkReference, so it can be NULL for a Hojo row that has
            // no reference row.
            result.KmkReferenceId = TableGateway.FromDBInt(reader, index++);
            // Reads the reference-id columns written by AppendReferenceIdColumnQuery and advances
            // index by ref, so ShoCount is read from wherever that call leaves the position.
            DAKmkReference.SetReferenceIdFromReader(reader, ref index, result);
            result.ShoCount = TableGateway.FromDBInt(reader, index++);
            return result;
        }

        /// <summary>
        /// Builds the full-row SELECT used by Select, SelectReference and the common and
        /// bank-transfer queries. With withUpdlock, it puts the SQL Server for-update hint after
        /// both the Hojo and HojoUnion table names; SelectCore adds the PostgreSQL form at the end
        /// of the statement.
        /// </summary>
        private static string CreateSelectQuery(bool withUpdlock)
        {
            var gateway = new HojoGateway();
            var gatewayHojoUnion = new HojoUnionGateway();
            var query = new StringBuilder();
            query.Append("SELECT ");
            for (int i = 0; i < gateway.ColumnList.Length; i++)
            {
                if (i > 0)
                {
                    query.Append(", ");
                }
                query.Append(HojoGateway.TableNameWhereQuery + "." + gateway.ColumnList[i]);
            }
            for (int i = 0; i < gatewayHojoUnion.ColumnList.Length; i++)
            {
                // HojoUnion.Id is skipped because it equals Hojo.HojoUnionId, which is already
                // selected. CreateFromReader relies on that omission for its column positions.
                if (HojoUnionGateway.ColumnNames.Id == gatewayHojoUnion.ColumnList[i])
                {
                    continue;
                }
                query.Append(", ");
                query.Append(HojoUnionGateway.TableNameWhereQuery + "." + gatewayHojoUnion.ColumnList[i]);
            }

            // Ends with a comma because the reference-id columns appended next follow directly.
            query.AppendFormat(", {0}.{1} AS {2}, ", KmkReferenceGateway.TableNameWhereQuery,
                KmkReferenceGateway.DatabaseColumn.Id, KmkReferenceGateway.DatabaseColumn.AliasId);
            DAKmkReference.AppendReferenceIdColumnQuery(query, KmkReferenceGateway.TableNameWhereQuery);

            query.AppendFormat(", {0}", ShoCountName);
            query.Append(" FROM ");
            query.Append(HojoGateway.TableNameWhereQuery);
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            query.Append(" INNER JOIN ");
            query.Append(HojoUnionGateway.TableNameWhereQuery);
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            query.Append(" ON ");
            query.AppendFormat("{0}.{1} = {2}.{3}", HojoUnionGateway.TableName, HojoUnionGateway.ColumnNames.Id,
                HojoGateway.TableName, HojoGateway.ColumnNames.HojoUnionId);
            // KmkReference is outer-joined on its HojoId, so Hojo rows without a reference row
            // still come back, with NULL reference columns. The following derived table adds
            // ShoCount in the same way as in SelectSimpleQuery.
            query.AppendFormat(" LEFT OUTER JOIN {0} ON {0}.{1} = {2}.{3}", KmkReferenceGateway.TableNameWhereQuery,
                KmkReferenceGateway.DatabaseColumn.HojoId, HojoGateway.TableNameWhereQuery, HojoGateway.ColumnNames.Id);
            // cyu count
            query.AppendFormat(" LEFT OUTER JOIN (SELECT CyuId AS CCyuId, COUNT(0) AS {0} FROM {1} GROUP BY CyuId) C ON CCyuId = {2}.{3} ",
                ShoCountName, HojoGateway.TableName, HojoGateway.TableNameWhereQuery, HojoGateway.ColumnNames.Id);
            return query.ToString();
        }

        /// <summary>
        /// Full-row counterpart of SelectSimple, with the same block splitting of In id lists on a
        /// reused clone. withUpdlock is passed unchanged to the query for each block.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHojo> Select(BEHojoCondition beCondition, bool withUpdlock)
        {
            var results = new List<BEHojo>();
            if ((beCondition != null) && (0 < beCondition.IdCollection.Count) && (beCondition.IdOperator == WhereQueryOperator.In))
            {
                var beClone = beCondition.Clone();
                foreach (var collection in DATool.SplitParameters(beCondition.IdCollection, HojoIdInParamBlockMaxCount))
                {
                    beClone.IdCollection.Clear();
                    beClone.IdCollection.AddRange(collection);
                    results.AddRange(SelectCore(beClone, withUpdlock));
                }
            }
            else
            {
                results.AddRange(SelectCore(beCondition, withUpdlock));
            }

            return results;
        }

        /// <summary>
        /// Plain read without lock hints.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHojo> Select(BEHojoCondition beCondition)
        {
            return Select(beCondition, false);
        }

        /// <summary>
        /// Builds and runs one full-row query in this order: SELECT with table hints, WHERE, ORDER
        /// BY, then the trailing PostgreSQL lock clause. In that dialect, FOR UPDATE has to follow
        /// ORDER BY, so it is appended last.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        protected virtual List<BEHojo> SelectCore(BEHojoCondition beCondition, bool withUpdlock)
        {
            var results = new List<BEHojo>();
            var gateway = new HojoGateway();
            var query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);
            if ((beCondition != null) && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }
            query.Append(CreateSelectQuery(withUpdlock));

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // Same default as in SelectSimpleCore: with no condition, the rows are sorted on Code
            // and the flag passed is true.
            var isDescOrder = ((beCondition == null) || beCondition.OrderByDirection);
            var queryWhereOrderBy = new StringBuilder();
            switch (beCondition != null ? beCondition.OrderBy : BEHojoCondition.OrderByType.Code)
            {
                case BEHojoCondition.OrderByType.Code:
                    queryWhereOrderBy.Append(" ORDER BY ");
                    queryWhereOrderBy.Append(DatabaseFactory.GetOrderbyColumn(string.Format("{0}.{1}", HojoUnionGateway.TableName, HojoUnionGateway.ColumnNames.Code), isDescOrder));
                    break;

                case BEHojoCondition.OrderByType.Kana:
                    queryWhereOrderBy.Append(" ORDER BY ");
                    queryWhereOrderBy.Append(DatabaseFactory.GetOrderbyColumn(string.Format("{0}.{1}", HojoUnionGateway.TableName, HojoUnionGateway.ColumnNames.Kana), isDescOrder));
                    break;
            }
            query.Append(queryWhereOrderBy.ToString());

            if (withUpdlock)
            {
                // Names Hojo and HojoUnion as the tables whose rows the lock clause covers.
                // KmkReference and the count subquery are not listed.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate, new string[] { HojoGateway.TableName, HojoUnionGateway.TableName }));
            }

            using (var reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    results.Add(CreateFromReader(reader));
                }
            }
            return results;
        }

        /// <summary>
        /// Passes kmkId to SelectReference with byKmkId true. Which reference columns are matched
        /// is decided by DAKmkReference.AppendWhereReferenceIdQuery.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHojo> SelectReferenceByKmkId(int kmkId)
        {
            return SelectReference(kmkId, true);
        }

        /// <summary>
        /// Runs the same query with byKmkId false and a Hojo id as the target.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHojo> SelectReferenceByHojoId(int hojoId)
        {
            return SelectReference(hojoId, false);
        }

        protected virtual List<BEHojo> SelectReference(int targetId, bool byKmkId)
        {
            var query = new StringBuilder();
            var params1 = new List<IDbDataParameter>();
            query.Append(CreateSelectQuery(false));

            DAKmkReference.AppendWhereReferenceIdQuery(query, byKmkId, "@TargetId");
            params1.Add(DatabaseFactory.CreateParameter("@TargetId", DbType.Int32, targetId));

            var results = new List<BEHojo>();
            var gateway = new HojoGateway();
            using (var reader = gateway.ExecuteReader(query, params1))
            {
                while (reader.Read())
                {
                    results.Add(CreateFromReader(reader));
                }
            }
            return results;
        }

        /// <summary>
        /// Uses the same joins as SelectSimpleQuery but selects COUNT of Hojo.Id; the HojoUnion
        /// join keeps the union columns available to AppendWherePhrase. The count subquery is
        /// grouped by CyuId, so it matches at most one row per Hojo.Id and does not change the
        /// count.
        /// </summary>
        private static string SelectCountQuery
        {
            get
            {
                var query = new StringBuilder();
                query.Append("SELECT COUNT(");
                query.Append(HojoGateway.TableNameWhereQuery);
                query.Append(".");
                query.Append(HojoGateway.ColumnNames.Id);
                query.Append(")");
                query.Append(" FROM ");
                query.Append(HojoGateway.TableNameWhereQuery);
                query.Append(" INNER JOIN ");
                query.Append(HojoUnionGateway.TableNameWhereQuery);
                query.Append(" ON ");
                query.AppendFormat("{0}.{1} = {2}.{3} ", HojoGateway.TableName, HojoGateway.ColumnNames.HojoUnionId,
                    HojoUnionGateway.TableName, HojoUnionGateway.ColumnNames.Id);
                // cyu count
                query.AppendFormat(" LEFT OUTER JOIN (SELECT CyuId AS CCyuId, COUNT(0) AS {0} FROM {1} GROUP BY CyuId) C ON CCyuId = {1}.{2} ",
                    ShoCountName, HojoGateway.TableName, HojoGateway.ColumnNames.Id);
                return query.ToString();
            }
        }

        /// <summary>
        /// Counts the rows matching the condition in one statement; an In id list is not split
        /// here. A null condition counts every joined row. ByCache switches the read to
        /// LocalDatabase, as in the selects.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEHojoCondition beCondition)
        {
            var gateway = new HojoGateway();
            var query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);
            if ((beCondition != null) && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }
            query.Append(SelectCountQuery);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            var cnt = gateway.ExecuteScalar(query, whereQuery.Parameters);
            return (int)cnt;
        }

        /// <summary>
        /// Returns every Hojo row attached to the given HojoUnionId, that is, all rows sharing one
        /// set of union fields. There is no ORDER BY, so the order is whatever the database
        /// returns; byCache reads from LocalDatabase.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHojo> SelectCommonHojo(int hojoUnionId, bool byCache)
        {
            var results = new List<BEHojo>();
            var gateway = new HojoGateway();
            if (byCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }
            var query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);
            query.Append(CreateSelectQuery(false));
            whereQuery.Append(HojoGateway.TableName + "." + HojoGateway.ColumnNames.HojoUnionId, hojoUnionId);

            using (var reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    results.Add(CreateFromReader(reader));
                }
            }
            return results;
        }

        /// <summary>
        /// Returns Hojo rows whose BankTransferMode equals BankTransferMode.Unrelated, narrowed to
        /// one HojoUnionId unless hojoUnionId is 0. Passing 0 returns every such row across all
        /// unions. It always reads through the gateway's default reader.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHojo> SelectBankTransferHojo(int hojoUnionId)
        {
            var results = new List<BEHojo>();
            var gateway = new HojoGateway();

            var query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);
            query.Append(CreateSelectQuery(false));
            if (hojoUnionId != 0)
            {
                whereQuery.Append(HojoGateway.TableName + "." + HojoGateway.ColumnNames.HojoUnionId, hojoUnionId);
            }
            whereQuery.Append(HojoGateway.TableName + "." + HojoGateway.ColumnNames.BankTransferMode, BankTransferMode.Unrelated);

            using (var reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    results.Add(CreateFromReader(reader));
                }
            }
            return results;
        }

        /// <summary>
        /// BEHojoSimple version of SelectCommonHojo, built on SelectSimpleQuery and read with
        /// CreateFromReaderSimple.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHojoSimple> SelectCommonHojoSimple(int hojoUnionId, bool byCache)
        {
            var results = new List<BEHojoSimple>();
            var gateway = new HojoGateway();
            if (byCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }
            var query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);
            query.Append(SelectSimpleQuery);
            whereQuery.Append(HojoGateway.TableName + "." + HojoGateway.ColumnNames.HojoUnionId, hojoUnionId);

            using (var reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    results.Add(CreateFromReaderSimple(reader));
                }
            }
            return results;
        }

        #endregion

        #region 登録

        /// <summary>
        /// 補助科目を登録する
        /// </summary>
        /// <param name="beInsert">登録する補助科目情報</param>
        /// <param name="isCommonHojo">登録する対象の補助科目が共通補助科目の場合はtrue、そうでなければfalse</param> 
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEHojo Insert(BEHojo beInsert, bool isCommonHojo)
        {
            // A fresh Hojo id is always taken from DAIdGenerator and overwrites any Id already on
            // the entity. UpdateTime is set to now and written to the row; both gateways are
            // created with SyncType Receive.
            var gateway = new HojoGateway() { SyncType = DataSyncType.Receive };
            beInsert.Id = new DAIdGenerator().New(HojoGateway.TableName);
            beInsert.UpdateTime = DateTime.Now;

            // For a non-common sub-item, a new HojoUnion row with its own generated id is inserted
            // first, so the Hojo row inserted next points at an existing union row. For a common
            // one, no union row is written and beInsert.HojoUnionId must already name the shared
            // row.
            if (isCommonHojo == false)
            {
                // 通常本処理
                var gatewayHojoUnion = new HojoUnionGateway() { SyncType = DataSyncType.Receive };
                beInsert.HojoUnionId = new DAIdGenerator().New(HojoUnionGateway.TableName);
                gatewayHojoUnion.Insert(
                    beInsert.HojoUnionId,
                    (short)beInsert.HojoType,
                    beInsert.Code,
                    beInsert.ExtendedCode,
                    beInsert.Name,
                    TableGateway.ToDBString(beInsert.Kana),
                    beInsert.FormalName,
                    TableGateway.ToDBString(beInsert.FormalKana),
                    TableGateway.ToDBString(beInsert.ZipCode),
                    TableGateway.ToDBString(beInsert.Address1),
                    TableGateway.ToDBString(beInsert.Address2),
                    TableGateway.ToDBString(beInsert.Tel),
                    TableGateway.ToDBString(beInsert.Fax),
                    beInsert.CloseDay,
                    beInsert.PayDay,
                    TableGateway.ToDBString(beInsert.CorporateMyNumber),
                    (short)beInsert.InvoiceIssuerType,
                    TableGateway.ToDBString(beInsert.RegistrationNumber),
                    beInsert.EInvoiceReceiveMode == true ? (short)1 : (short)0
                    );
            }

            // The argument order follows the Hojo columns in the positions CreateFromReader reads.
            // Optional ints such as CyuId and OrgId go through ToDBInt.
            gateway.Insert(
                beInsert.Id,
                (short)beInsert.HojoType,
                beInsert.HojoUnionId,
                beInsert.KmkId,
                TableGateway.ToDBInt(beInsert.CyuId),
                (short)beInsert.DrCrMode,
                beInsert.DrTaxClassId,
                beInsert.CrTaxClassId,
                (short)beInsert.TaxCalcMode,
                (short)beInsert.TaxRoundMode,
                (short)beInsert.BankTransferMode,
                TableGateway.ToDBInt(beInsert.OrgId),
                beInsert.Reserve1,
                beInsert.Reserve2,
                beInsert.Reserve3,
                TableGateway.ToDBDateTime(beInsert.UpdateTime)
                );
            // The KmkReference row is added last, once the Hojo row and its id exist.
            new DAKmkReference().InsertForHojo(beInsert);
            return beInsert;
        }

        /// <summary>
        /// Inserts HojoUnion rows for a list of entities through BatchInsertCommandHojoUnion, in
        /// blocks of BatchInsertBlockCountHojoUnion. Null or empty input returns a new empty list
        /// rather than the argument; otherwise the same list object is returned.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHojo> BatchInsertHojoUnion(List<BEHojo> beInsertList)
        {
            if ((beInsertList == null) || (beInsertList.Count == 0))
            {
                return new List<BEHojo>();
            }
            // Each BatchCommandData pairs a HojoUnion column with its DbType, an optional length
            // and a selector that reads the value from a BEHojo. Optional text fields go through
            // ToDBString, and the e-invoice flag is written as 1 or 0.
            var columns = new List<BatchCommandData<BEHojo>>
            {
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.Id, DbType.Int32, beHojo => beHojo.HojoUnionId),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.HojoType, DbType.Int16, beHojo => (short)beHojo.HojoType),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.Code, DbType.StringFixedLength, BEHojo.CodeLength, beHojo => beHojo.Code),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.ExtendedCode, DbType.String, BEHojo.ExtendedCodeLength, beHojo => beHojo.ExtendedCode),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.Name, DbType.String, BEHojo.NameLength, beHojo => beHojo.Name),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.Kana, DbType.String, BEHojo.KanaLength, beHojo => TableGateway.ToDBString(beHojo.Kana)),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.FormalName, DbType.String, BEHojo.FormalNameLength, beHojo => beHojo.FormalName),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.FormalKana, DbType.String, BEHojo.FormalKanaLength, beHojo => TableGateway.ToDBString(beHojo.FormalKana)),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.ZipCode, DbType.String, BEHojo.ZipCodeLength, beHojo => TableGateway.ToDBString(beHojo.ZipCode)),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.Address1, DbType.String, BEHojo.AddressLength, beHojo => TableGateway.ToDBString(beHojo.Address1)),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.Address2, DbType.String, BEHojo.AddressLength, beHojo => TableGateway.ToDBString(beHojo.Address2)),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.Tel, DbType.String, BEHojo.TelLength, beHojo => TableGateway.ToDBString(beHojo.Tel)),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.Fax, DbType.String, BEHojo.FaxLength, beHojo => TableGateway.ToDBString(beHojo.Fax)),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.CloseDay, DbType.Int32, beHojo => beHojo.CloseDay),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.PayDay, DbType.Int32, beHojo => beHojo.PayDay),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.CorporateMyNumber, DbType.String, BEHojo.CorporateMyNumberLength, beHojo => TableGateway.ToDBString(beHojo.CorporateMyNumber)),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.InvoiceIssuerType, DbType.Int16, beHojo => (short)beHojo.InvoiceIssuerType),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.RegistrationNumber, DbType.String, BEHojo.InvoiceRegistrationNumberLength, beHojo => TableGateway.ToDBString(beHojo.RegistrationNumber)),
                new BatchCommandData<BEHojo>(HojoUnionGateway.ColumnNames.EInvoiceReceiveMode, DbType.Int16, beHojo => beHojo.EInvoiceReceiveMode == true ? (short)1 : (short)0),
            };
            // Sync-log criteria for each item, keyed by HojoUnionId.
            Func<BEHojo, string> criteria = beHojo => string.Format(SyncLogFormat, beHojo.HojoUnionId);
            // Only items whose HojoUnionId is still 0 count toward the ids reserved. For example,
            // a list of 5 with 2 ids already set reserves 3.
            int count = beInsertList.Count(target => target.HojoUnionId == 0);
            // The value returned for that count is handed to the command as newId.
            int newId = new DAIdGenerator().New(HojoUnionGateway.TableName, count);
            var cmdInsertHojoUnion = new BatchInsertCommandHojoUnion<BEHojo>(HojoUnionGateway.TableName, BatchInsertBlockCountHojoUnion, columns, criteria, newId);
            // The sync log is written only when the command reports at least one row, using the
            // command's Criterias.
            if (cmdInsertHojoUnion.Execute(beInsertList) > 0)
            {
                var localDb = new LocalDatabase();
                localDb.WriteSyncLog(HojoUnionGateway.TableName, SyncCommandType.Insert, cmdInsertHojoUnion.Criterias);
            }

            return beInsertList;
        }

        /// <summary>
        /// Batch-inserts Hojo rows, then one KmkReference row per item, both with the same block
        /// size. Sync-log entries go to the Hojo and KmkReference tables and share one
        /// LocalDatabase, created when first needed. Null or empty input returns a new empty list.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHojo> BatchInsertHojo(List<BEHojo> beInsertList)
        {
            if ((beInsertList == null) || (beInsertList.Count == 0))
            {
                return new List<BEHojo>();
            }
            LocalDatabase localDb = null;
            var columns = new List<BatchCommandData<BEHojo>>
            {
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.Id, DbType.Int32, beHojo => beHojo.Id),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.HojoType, DbType.Int16, beHojo => (short)beHojo.HojoType),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.HojoUnionId, DbType.Int32, beHojo => beHojo.HojoUnionId),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.KmkId, DbType.Int32, beHojo => beHojo.KmkId),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.CyuId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.CyuId)),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.DrCrMode, DbType.Int16, beHojo => (short)beHojo.DrCrMode),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.DrTaxClassId, DbType.Int32, beHojo => beHojo.DrTaxClassId),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.CrTaxClassId, DbType.Int32, beHojo => beHojo.CrTaxClassId),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.TaxCalcMode, DbType.Int16, beHojo => (short)beHojo.TaxCalcMode),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.TaxRoundMode, DbType.Int16, beHojo => (short)beHojo.TaxRoundMode),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.BankTransferMode, DbType.Int16, beHojo => (short)beHojo.BankTransferMode),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.OrgId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.OrgId)),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.Reserve1, DbType.Int32, beHojo => beHojo.Reserve1),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.Reserve2, DbType.Int32, beHojo => beHojo.Reserve2),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.Reserve3, DbType.Int32, beHojo => beHojo.Reserve3),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.UpdateTime, DbType.DateTime, beHojo => TableGateway.ToDBDateTime(beHojo.UpdateTime)),
            };
            Func<BEHojo, string> criteria = beHojo => string.Format(SyncLogFormat, beHojo.Id);
            // As in the union batch, ids are reserved only for items whose Id is 0.
            int newId = new DAIdGenerator().New(HojoGateway.TableName, beInsertList.Count(target => target.Id == 0));
            var cmdInsert = new BatchInsertCommand<BEHojo>(HojoGateway.TableName, BatchInsertBlockCountHojo, columns, criteria, newId);
            if (cmdInsert.Execute(beInsertList) > 0)
            {
                localDb = new LocalDatabase();
                localDb.WriteSyncLog(HojoGateway.TableName, SyncCommandType.Insert, cmdInsert.Criterias);
            }
            // Reference rows are filled from each item's Dr/Cr Shikin, CfDirect, CfIndirect,
            // CfAdjustment, Connection, Shomi, Kikin and SubKikin ids. KmkId is always written as
            // ToDBInt(0) and HojoId as ToDBInt of the item's Id, so each row belongs to the Hojo
            // row.
            var columnsKmkReference = new List<BatchCommandData<BEHojo>>
            {
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.Id, DbType.Int32, beHojo => beHojo.KmkReferenceId),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.KmkId, DbType.Int32, beHojo => TableGateway.ToDBInt(0)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.HojoId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.Id)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.DrShikinKmkId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.DrShikinKmkId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.DrShikinCyuId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.DrShikinCyuId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.DrShikinShoId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.DrShikinShoId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.CrShikinKmkId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.CrShikinKmkId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.CrShikinCyuId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.CrShikinCyuId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.CrShikinShoId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.CrShikinShoId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.DrCfDirectKmkId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.DrCfDirectKmkId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.DrCfDirectCyuId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.DrCfDirectCyuId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.DrCfDirectShoId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.DrCfDirectShoId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.CrCfDirectKmkId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.CrCfDirectKmkId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.CrCfDirectCyuId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.CrCfDirectCyuId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.CrCfDirectShoId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.CrCfDirectShoId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.DrCfIndirectKmkId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.DrCfIndirectKmkId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.DrCfIndirectCyuId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.DrCfIndirectCyuId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.DrCfIndirectShoId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.DrCfIndirectShoId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.CrCfIndirectKmkId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.CrCfIndirectKmkId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.CrCfIndirectCyuId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.CrCfIndirectCyuId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.CrCfIndirectShoId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.CrCfIndirectShoId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.CfAdjustmentKmkId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.CfAdjustmentKmkId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.CfAdjustmentCyuId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.CfAdjustmentCyuId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.CfAdjustmentShoId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.CfAdjustmentShoId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.ConnectionKmkId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.ConnectionKmkId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.ConnectionHojoId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.ConnectionHojoId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.ShomiId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.ShomiId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.KikinId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.KikinId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.SubKikinId, DbType.Int32, beHojo => TableGateway.ToDBInt(beHojo.SubKikinId)),
                new BatchCommandData<BEHojo>(KmkReferenceGateway.DatabaseColumn.UpdateTime, DbType.DateTime, beHojo => TableGateway.ToDBDateTime(beHojo.UpdateTime)),
            };
            Func<BEHojo, string> criteriaReference = hojo => string.Format(SyncLogFormat, hojo.KmkReferenceId);
            // Unlike the Hojo batch, a reference id is reserved for every item, and the loop below
            // overwrites any KmkReferenceId already on an item.
            int newIdReference = new DAIdGenerator().New(KmkReferenceGateway.TableName, beInsertList.Count);
            for (int i = 0; i < beInsertList.Count; i++)
            {
                // Assigns consecutive ids from the reserved value: newIdReference 200 with three
                // items gives 200, 201 and 202.
                beInsertList[i].KmkReferenceId = newIdReference + i;
            }
            // The HojoId column reads each item's Id when this command runs, after the Hojo batch
            // above, so it takes whatever Id the items hold at that point.
            var cmdInsertReference = new BatchInsertCommand<BEHojo>(KmkReferenceGateway.TableName, BatchInsertBlockCountHojo, columnsKmkReference, criteriaReference, newIdReference);
            if (cmdInsertReference.Execute(beInsertList) > 0)
            {
                // Reuses the LocalDatabase from the Hojo sync log if one was created.
                if (localDb == null)
                {
                    localDb = new LocalDatabase();
                }
                localDb.WriteSyncLog(KmkReferenceGateway.TableName, SyncCommandType.Insert, cmdInsertReference.Criterias);
            }

            return beInsertList;
        }

        #endregion

        #region 削除

        /// <summary>
        /// 補助科目を削除する
        /// </summary>
        /// <param name="beDelete">削除する補助科目情報</param>
        /// <param name="isCommonHojo">削除する対象の補助科目が共通補助科目の場合はtrue、そうでなければfalse</param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEHojo beDelete, bool isCommonHojo)
        {
            // Deletes in dependency order: first the KmkReference rows for this Hojo id, then the
            // Hojo row, then, for a non-common sub-item, its HojoUnion row. A common sub-item
            // keeps the shared union row for the other Hojo rows on it. Returns only the Hojo
            // gateway's delete count.
            new DAKmkReference().DeleteForHojo(beDelete.Id);

            var gateway = new HojoGateway() { SyncType = DataSyncType.Receive };
            int count = gateway.Delete(beDelete.Id);

            if (isCommonHojo == false)
            {
                var gatewayHojoUnion = new HojoUnionGateway() { SyncType = DataSyncType.Receive };
                gatewayHojoUnion.Delete(beDelete.HojoUnionId);
            }
            return count;
        }

        #endregion

        #region 変更

        /// <summary>
        /// 補助科目を更新する
        /// </summary>
        /// <param name="beUpdate">更新する補助科目情報</param>
        [MethodException(ExceptionVerbType.Cancel)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEHojo Update(BEHojo beUpdate, bool isBatchUpdateTransactionIndividual = false)
        {
            // One timestamp is set on the entity and used both for this Hojo row and for every
            // other Hojo row on the same union.
            beUpdate.UpdateTime = DateTime.Now;

            // All union fields are overwritten from the entity, so a shared union row changes for
            // every Hojo row that references it.
            var gateway = new HojoUnionGateway() { SyncType = DataSyncType.Receive };
            gateway.Update(
                beUpdate.HojoUnionId,
                (short)beUpdate.HojoType,
                beUpdate.Code,
                beUpdate.ExtendedCode,
                beUpdate.Name,
                TableGateway.ToDBString(beUpdate.Kana),
                beUpdate.FormalName,
                TableGateway.ToDBString(beUpdate.FormalKana),
                TableGateway.ToDBString(beUpdate.ZipCode),
                TableGateway.ToDBString(beUpdate.Address1),
                TableGateway.ToDBString(beUpdate.Address2),
                TableGateway.ToDBString(beUpdate.Tel),
                TableGateway.ToDBString(beUpdate.Fax),
                beUpdate.CloseDay,
                beUpdate.PayDay,
                TableGateway.ToDBString(beUpdate.CorporateMyNumber),
                (short)beUpdate.InvoiceIssuerType,
                TableGateway.ToDBString(beUpdate.RegistrationNumber),
                beUpdate.EInvoiceReceiveMode == true ? (short)1 : (short)0
                );

            // Writes the Hojo columns by Id. The same gateway instance runs the UpdateTime
            // statement below.
            var gatewayHojo = new HojoGateway();
            gatewayHojo.Update(
                beUpdate.Id,
                (short)beUpdate.HojoType,
                beUpdate.HojoUnionId,
                beUpdate.KmkId,
                TableGateway.ToDBInt(beUpdate.CyuId),
                (short)beUpdate.DrCrMode,
                beUpdate.DrTaxClassId,
                beUpdate.CrTaxClassId,
                (short)beUpdate.TaxCalcMode,
                (short)beUpdate.TaxRoundMode,
                (short)beUpdate.BankTransferMode,
                TableGateway.ToDBInt(beUpdate.OrgId),
                beUpdate.Reserve1,
                beUpdate.Reserve2,
                beUpdate.Reserve3,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime)
                );
            // When the caller passes isBatchUpdateTransactionIndividual as true, the KmkReference
            // row is not updated here.
            if (isBatchUpdateTransactionIndividual == false)
            {
                new DAKmkReference().UpdateForHojo(beUpdate);
            }

            // Stamps all Hojo rows sharing this HojoUnionId, including the one just updated, so
            // sibling rows reflect the union change. The sync log is keyed by HojoUnionId for the
            // same reason.
            var query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);
            query.Append("UPDATE Hojo SET UpdateTime = @UpdateTime");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(beUpdate.UpdateTime)));
            whereQuery.Append(HojoGateway.ColumnNames.HojoUnionId, beUpdate.HojoUnionId);
            if (gatewayHojo.ExecuteCommand(query, whereQuery.Parameters) > 0)
            {
                new LocalDatabase().WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update, string.Format("HojoUnionId = {0}", beUpdate.HojoUnionId));
            }
            return beUpdate;
        }

        /// <summary>
        /// Refreshes timestamps in bulk. Each item's Hojo row gets its own UpdateTime, in blocks of
        /// 10, using the value the item already holds rather than now. Then the KmkReference rows
        /// are updated, and then every Hojo row on each listed union is stamped. Null or empty
        /// input returns a new empty list.
        /// </summary>
        [MethodException(ExceptionVerbType.Cancel)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHojo> BatchUpdate(List<BEHojo> beUpdateList)
        {
            if ((beUpdateList == null) || (beUpdateList.Count == 0))
            {
                return new List<BEHojo>();
            }
            
            var columnsSet = new List<BatchCommandData<BEHojo>>
            {
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.UpdateTime, DbType.DateTime, beHojo => TableGateway.ToDBDateTime(beHojo.UpdateTime)),
            };
            var columnsWhere = new List<BatchCommandData<BEHojo>>
            {
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.Id, DbType.Int32, beHojo => beHojo.Id),
            };
            Func<BEHojo, string> criteria = beHojo => string.Format(SyncLogFormat, beHojo.Id);

            var cmdUpdateHojo = new BatchUpdateCommand<BEHojo>(HojoGateway.TableName, 10, columnsSet, criteria, columnsWhere);
            if (cmdUpdateHojo.Execute(beUpdateList) > 0)
            {
                var localDb = new LocalDatabase();
                localDb.WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update, cmdUpdateHojo.Criterias);
            }

            //補助の参照情報更新
            new DAKmkReference().BatchUpdateForHojo(beUpdateList, beUpdateList.First().UpdateTime);

            // Only items with a positive HojoUnionId take part in the per-union stamping. The
            // reference update just above applied the first item's UpdateTime to all items.
            var updateHojoUnion = beUpdateList.FindAll(beHojo => beHojo.HojoUnionId > 0).Distinct().ToList();
            if (updateHojoUnion.Count > 0)
            {
                var db = new Database();
                var updateQuery = new UpdateCommandBuilder(HojoGateway.TableName);
                var whereQuery = new WhereQueryBuilder(updateQuery.Buffer, updateQuery.Parameters);
                updateQuery.Append(HojoGateway.ColumnNames.UpdateTime, DbType.DateTime);
                whereQuery.Append(HojoGateway.ColumnNames.HojoUnionId, DbType.Int32);
                // Builds one prepared UPDATE Hojo SET UpdateTime WHERE HojoUnionId, runs it once
                // per item with that item's values, then clears it. The argument order of
                // ExecutePreparedCommand follows the order in which the SET and WHERE parameters
                // were appended.
                db.CreatePreparedCommand(updateQuery.ToString(), updateQuery.GetParameterArray());
                updateHojoUnion.ForEach(beUpdate =>
                {
                    db.ExecutePreparedCommand(TableGateway.ToDBDateTime(beUpdate.UpdateTime), beUpdate.HojoUnionId);
                });
                db.ClearPreparedCommand();

                var localDb = new LocalDatabase();
                // Writes one sync-log entry per item as "HojoUnionId = n", without checking the
                // row counts of the prepared runs.
                localDb.WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update, updateHojoUnion.Select(beUpdate => string.Format("HojoUnionId = {0}", beUpdate.HojoUnionId)));
            }
            
            return beUpdateList;
        }

        /// <summary>
        /// Overwrites only the HojoUnion row's fields, then stamps every Hojo row on that union
        /// with a new time. The other Hojo columns and KmkReference are not touched.
        /// </summary>
        [MethodException(ExceptionVerbType.Cancel)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateHojoUnion(BEHojo beUpdate)
        {
            var gatewayHojoUnion = new HojoUnionGateway() { SyncType = DataSyncType.Receive };
            gatewayHojoUnion.Update(
                beUpdate.HojoUnionId,
                (short)beUpdate.HojoType,
                beUpdate.Code,
                beUpdate.ExtendedCode,
                beUpdate.Name,
                TableGateway.ToDBString(beUpdate.Kana),
                beUpdate.FormalName,
                TableGateway.ToDBString(beUpdate.FormalKana),
                TableGateway.ToDBString(beUpdate.ZipCode),
                TableGateway.ToDBString(beUpdate.Address1),
                TableGateway.ToDBString(beUpdate.Address2),
                TableGateway.ToDBString(beUpdate.Tel),
                TableGateway.ToDBString(beUpdate.Fax),
                beUpdate.CloseDay,
                beUpdate.PayDay,
                TableGateway.ToDBString(beUpdate.CorporateMyNumber),
                (short)beUpdate.InvoiceIssuerType,
                TableGateway.ToDBString(beUpdate.RegistrationNumber),
                beUpdate.EInvoiceReceiveMode == true ? (short)1 : (short)0
                );

            var gatewayHojo = new HojoGateway();
            // The timestamp is taken after the union update and stored on the entity. It is the
            // only value this method writes to Hojo.
            beUpdate.UpdateTime = DateTime.Now;
            var query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);
            query.Append("UPDATE Hojo SET UpdateTime = @UpdateTime");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(beUpdate.UpdateTime)));
            whereQuery.Append(HojoGateway.ColumnNames.HojoUnionId, beUpdate.HojoUnionId);
            if (gatewayHojo.ExecuteCommand(query, whereQuery.Parameters) > 0)
            {
                new LocalDatabase().WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update, string.Format("HojoUnionId = {0}", beUpdate.HojoUnionId));
            }
        }

        /// <summary>
        /// Stamps all listed Hojo ids with one shared time in a single UPDATE, then updates their
        /// KmkReference rows with the same time. The items' own UpdateTime values are not changed,
        /// and null or empty input returns a new empty list.
        /// </summary>
        [MethodException(ExceptionVerbType.Cancel)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHojo> BatchUpdateRelationalKmk(List<BEHojo> beUpdateList)
        {
            if ((beUpdateList == null) || (beUpdateList.Count == 0))
            {
                return new List<BEHojo>();
            }
            var dtmNow = DateTime.Now;
            var query = new UpdateCommandBuilder(HojoGateway.TableName);
            var whereQuery = new WhereQueryBuilder(query.Buffer, query.Parameters);
            // UpdateCommandBuilder writes the SET clause, and whereQuery appends to the same
            // buffer and parameter list, so the statement runs from query.Buffer and
            // query.Parameters alone.
            query.Append(HojoGateway.ColumnNames.UpdateTime, TableGateway.ToDBDateTime(dtmNow));

            // All ids go into one IN condition.
            whereQuery.AppendCollection(HojoGateway.ColumnNames.Id, beUpdateList.Select(target => target.Id).ToList());
            if (new HojoGateway().ExecuteCommand(query.Buffer, query.Parameters) > 0)
            {
                // Writes one entry per item, keyed by its Id.
                new LocalDatabase().WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update,
                    beUpdateList.Select(beUpdate => string.Format(SyncLogFormat, beUpdate.Id)));
            }

            //補助の参照情報更新
            new DAKmkReference().BatchUpdateForHojo(beUpdateList, dtmNow);

            return beUpdateList;
        }

        /// <summary>
        /// Left-pads the all-digit Code values of one HojoType with zeros to codeLength, and pads
        /// ExtendedCode too where it equalled Code, then stamps the affected Hojo rows. Returns the
        /// number of HojoUnion rows changed. The sync-log entries for both tables use the HojoType
        /// criterion instead of ids.
        /// </summary>
        [MethodException(ExceptionVerbType.Cancel)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int AdjustCodeLengthFillZero(HojoType entryHojoType, int codeLength)
        {
            // LIKE pattern that matches a value containing any character other than a digit or a
            // newline. With NOT LIKE below, only codes made entirely of digits after RTRIM are
            // touched: "0123" qualifies and "A12" does not, and an empty code also qualifies.
            const string pattern = "%[^0-9\n]%";

            var gatewayHojoUnion = new HojoUnionGateway();
            var query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);

            DateTime date = DateTime.Now;
            // Prefixes the trimmed code with codeLength zeros and keeps the rightmost codeLength
            // characters. With codeLength 6, "123" becomes "000000123" and then "000123"; a longer
            // code such as "1234567" keeps its last six, "234567".
            string sqlFmtCode = "RIGHT(@Zero + RTRIM(Code), @CodeLength)";
            query.AppendFormat("UPDATE {0} SET ", HojoUnionGateway.TableNameWhereQuery);
            query.Append(HojoUnionGateway.ColumnNames.Code);
            query.Append(" = ");
            query.Append(sqlFmtCode);
            query.Append(", ");
            query.Append(HojoUnionGateway.ColumnNames.ExtendedCode);
            // The CASE compares Code and ExtendedCode as they stood before this UPDATE. So an
            // ExtendedCode identical to the old Code is padded the same way, and a different one
            // is kept.
            query.Append(" = (CASE WHEN Code = ExtendedCode THEN ");
            query.Append(sqlFmtCode);
            query.Append(" ELSE ExtendedCode END)");

            // Formats a zero with D and codeLength digits, so codeLength 4 gives "0000". The
            // parameter is sized to the Code column length.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, BEHojo.CodeLength, string.Format("{0:D" + codeLength + "}", 0)));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength));
            
            query.Append(" WHERE ");
            query.Append(@"(RTRIM(Code) NOT LIKE @NotNumberCodePattern) ");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, pattern.Length, pattern));
            // The helper adds the HojoType equality after the hand-written pattern condition.
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, HojoGateway.ColumnNames.HojoType, entryHojoType);
            var count = new Database().ExecuteCommand(query.ToString(), whereQuery.GetParameterArray());

            // The second statement stamps Hojo rows whose union id is in a subquery with the same
            // pattern and HojoType filter. It runs after the padding, and padded codes are still
            // all digits, so the subquery selects the same union rows. The pattern parameter is
            // added again because this statement has its own parameter list.
            query = new StringBuilder();
            whereQuery = new WhereQueryBuilder(query);
            query.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", HojoGateway.TableNameWhereQuery);
            query.Append(" WHERE ");
            query.Append(HojoGateway.ColumnNames.HojoUnionId + " IN(");
            query.AppendFormat(@"SELECT Id FROM {0}", HojoUnionGateway.TableNameWhereQuery);
            query.Append(" WHERE ");
            query.Append(@"(RTRIM(Code) NOT LIKE @NotNumberCodePattern) ");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, pattern.Length, pattern));
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, HojoGateway.ColumnNames.HojoType, entryHojoType);
            // Closes the IN subquery after the helper has appended its condition, so the HojoType
            // filter applies inside the subquery.
            query.Append(")");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(date)));
            new Database().ExecuteCommand(query.ToString(), whereQuery.GetParameterArray());
            // Only the first statement's count decides whether sync logs are written.
            if (count > 0)
            {
                var criteria = string.Format(SyncLogHojoTypeFormat, (short)entryHojoType);
                var localDb = new LocalDatabase();
                localDb.WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update, criteria);
                localDb.WriteSyncLog(HojoUnionGateway.TableName, SyncCommandType.Update, criteria);
            }
            return count;
        }

        /// <summary>
        /// Writes each item's OrgId, through ToDBInt, and its existing UpdateTime to the Hojo row
        /// with the same Id, in blocks of BatchUpdateOrgIdBlockCount. Each Id is logged when rows
        /// were updated, and null or empty input returns a new empty list.
        /// </summary>
        [MethodException(ExceptionVerbType.Cancel)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHojo> BatchUpdateOrgId(List<BEHojo> beUpdateList)
        {
            if ((beUpdateList == null) || (beUpdateList.Count == 0))
            {
                return new List<BEHojo>();
            }
            var columnsSet = new List<BatchCommandData<BEHojo>>
            {
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.OrgId, DbType.Int32, hojo => TableGateway.ToDBInt(hojo.OrgId)),
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.UpdateTime, DbType.DateTime, hojo => TableGateway.ToDBDateTime(hojo.UpdateTime)),
            };
            Func<BEHojo, string> criteria = hojo => string.Format(SyncLogFormat, hojo.Id);

            var columnsWhere = new List<BatchCommandData<BEHojo>>
            {
                new BatchCommandData<BEHojo>(HojoGateway.ColumnNames.Id, DbType.Int32, hojo => hojo.Id),
            };

            var cmdUpdateHojo = new BatchUpdateCommand<BEHojo>(HojoGateway.TableName, BatchUpdateOrgIdBlockCount, columnsSet, criteria, columnsWhere);
            if (cmdUpdateHojo.Execute(beUpdateList) > 0)
            {
                var localDb = new LocalDatabase();
                localDb.WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update, cmdUpdateHojo.Criterias);
            }

            return beUpdateList;
        }

        /// <summary>
        /// 補助科目の共通部分を新規に登録して付け替える
        /// </summary>
        /// <param name="beHojo">更新する補助科目情報</param>
        [MethodException(ExceptionVerbType.Cancel)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEHojo ModifySectionForKmk(BEHojo beHojo)
        {
            // Detaches one Hojo row from its current union. A new HojoUnion row with a generated
            // id is inserted from the entity's fields, and the Hojo row with this Id is pointed at
            // it with a new UpdateTime. The previous union row is not touched here.
            var gateway = new HojoUnionGateway() { SyncType = DataSyncType.Receive };
            // Overwrites the entity's HojoUnionId, so the caller sees the new id on return.
            beHojo.HojoUnionId = new DAIdGenerator().New(HojoUnionGateway.TableName);
            gateway.Insert(
                beHojo.HojoUnionId,
                (short)beHojo.HojoType,
                beHojo.Code,
                beHojo.ExtendedCode,
                beHojo.Name,
                TableGateway.ToDBString(beHojo.Kana),
                beHojo.FormalName,
                TableGateway.ToDBString(beHojo.FormalKana),
                TableGateway.ToDBString(beHojo.ZipCode),
                TableGateway.ToDBString(beHojo.Address1),
                TableGateway.ToDBString(beHojo.Address2),
                TableGateway.ToDBString(beHojo.Tel),
                TableGateway.ToDBString(beHojo.Fax),
                beHojo.CloseDay,
                beHojo.PayDay,
                TableGateway.ToDBString(beHojo.CorporateMyNumber),
                (short)beHojo.InvoiceIssuerType,
                TableGateway.ToDBString(beHojo.RegistrationNumber),
                beHojo.EInvoiceReceiveMode == true ? (short)1 : (short)0
                );

            var query = new StringBuilder();
            beHojo.UpdateTime = DateTime.Now;
            var whereQuery = new WhereQueryBuilder(query);
            query.AppendFormat("UPDATE {0} SET HojoUnionId = @HojoUnionId, UpdateTime = @UpdateTime", HojoGateway.TableNameWhereQuery);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@HojoUnionId", DbType.Int32, beHojo.HojoUnionId));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(beHojo.UpdateTime)));
            whereQuery.Append(HojoGateway.ColumnNames.Id, beHojo.Id);
            // The Hojo sync log is written only when the update hit a row.
            if (new Database().ExecuteCommand(query.ToString(), whereQuery.GetParameterArray()) > 0)
            {
                new LocalDatabase().WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update, string.Format(SyncLogFormat, beHojo.Id));
            }
            return beHojo;
        }

        [MethodException(ExceptionVerbType.Cancel)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEHojo ModifySectionForCommon(BEHojo beHojo, int deleteHojoUnionId)
        {
            // Points one Hojo row at the union id already on the entity, then deletes the union
            // row given by deleteHojoUnionId. Repointing first means the Hojo row no longer
            // references the row being deleted.
            var query = new StringBuilder();
            beHojo.UpdateTime = DateTime.Now;
            var whereQuery = new WhereQueryBuilder(query);
            query.AppendFormat("UPDATE {0} SET HojoUnionId = @HojoUnionId, UpdateTime = @UpdateTime", HojoGateway.TableNameWhereQuery);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@HojoUnionId", DbType.Int32, beHojo.HojoUnionId));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(beHojo.UpdateTime)));
            whereQuery.Append(HojoGateway.ColumnNames.Id, beHojo.Id);
            if (new Database().ExecuteCommand(query.ToString(), whereQuery.GetParameterArray()) > 0)
            {
                new LocalDatabase().WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update, string.Format(SyncLogFormat, beHojo.Id));
            }

            var gateway = new HojoUnionGateway() { SyncType = DataSyncType.Receive };
            // The union row is removed through a gateway with SyncType Receive, and no sync log is
            // written here for it.
            gateway.Delete(deleteHojoUnionId);
            return beHojo;
        }

        [MethodException(ExceptionVerbType.Cancel)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEHojo ModifySectionForBatchUpdate(BEHojo beHojo, int deleteHojoUnionId)
        {
            // Moves every Hojo row from deleteHojoUnionId to beHojo.HojoUnionId, then deletes the
            // old union row. ModifySectionForCommon, by contrast, moves one row by Id. Each step
            // writes its sync log only if it affected rows, keyed by the old union id.
            var localDb = new LocalDatabase();
            var query = new StringBuilder();

            // 更新情報IDと引数補助IDが一致している場合アップデートされる。
            beHojo.UpdateTime = DateTime.Now;
            var whereQuery = new WhereQueryBuilder(query);
            query.AppendFormat("UPDATE {0} SET HojoUnionId = @NewHojoUnionId, UpdateTime = @UpdateTime", HojoGateway.TableNameWhereQuery);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NewHojoUnionId", DbType.Int32, beHojo.HojoUnionId));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(beHojo.UpdateTime)));
            // The filter is on the old union id rather than beHojo.Id, so all Hojo rows sharing
            // that union are moved.
            whereQuery.Append(HojoGateway.ColumnNames.HojoUnionId, deleteHojoUnionId);
            if (new Database().ExecuteCommand(query.ToString(), whereQuery.GetParameterArray()) > 0)
            {
                localDb.WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update, string.Format("HojoUnionId = {0}", deleteHojoUnionId));
            }

            var gateway = new HojoUnionGateway() { SyncType = DataSyncType.Receive };
            // The delete is logged explicitly as SyncCommandType.Delete with the old union id when
            // a row was removed.
            if (gateway.Delete(deleteHojoUnionId) > 0)
            {
                localDb.WriteSyncLog(HojoUnionGateway.TableName, SyncCommandType.Delete, string.Format(SyncLogFormat, deleteHojoUnionId));
            }
            return beHojo;
        }

        #endregion

        #region キャッシュデータ関連処理

        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.NotSupported)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            throw new NotImplementedException("使っていません。");
        }

        #endregion

        [MethodException(ExceptionVerbType.Cancel)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Update8PercentTaxClass(HojoType hojoType)
        {
            // Builds the statement with UpdateTaxClassQueryCreator over both the Dr and Cr tax
            // class columns of Hojo, limited by a HojoType condition written as a numeric literal.
            // Returns the executed row count; no UpdateTime or sync log is written here.
            var query = UpdateTaxClassQueryCreator.CreateUpdate8PercentTaxClassQuery(
                HojoGateway.TableNameWhereQuery,
                new string[] { HojoGateway.ColumnNames.DrTaxClassId, HojoGateway.ColumnNames.CrTaxClassId }, true,
                HojoGateway.ColumnNames.HojoType + @" = " + ((short)hojoType).ToString());
            return new Database().ExecuteCommand(query);
        }

        [MethodException(ExceptionVerbType.Cancel)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSynclog_AllRecordUpdate()
        {
            // Writes update entries with the criteria "Id > 0" for the Hojo, HojoUnion,
            // KmkReference and KmkMemo tables, covering every row, without changing any data. The
            // KmkMemo table name is read from a new gateway instance, while the others use static
            // names.
            var localDb = new LocalDatabase();
            const string criValue = "Id > 0";

            localDb.WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update, criValue);
            localDb.WriteSyncLog(HojoUnionGateway.TableName, SyncCommandType.Update, criValue);
            localDb.WriteSyncLog(KmkReferenceGateway.TableName, SyncCommandType.Update, criValue);
            localDb.WriteSyncLog(new KmkMemoGateway().TableName, SyncCommandType.Update, criValue);
        }
    }
}
