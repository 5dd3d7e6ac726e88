/*
 * Reads and writes ForeignCurrency rows and maps them to and from BEForeignCurrency entities.
 * Select and SelectCount build their SQL in one StringBuilder that a WhereQueryBuilder also writes
 * to, so the select phrase, filter and ordering must go in that order. Single-row Insert, Update
 * and ChangeCode stamp UpdateTime with the local clock before writing. The two batch methods take
 * UpdateTime from the entities as given. Insert draws a new Id from DAIdGenerator. BatchInsert
 * reserves a block of Ids there for items whose Id is still 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// Every public method is virtual and carries TransactionSupport(Required) plus a
    /// MethodException verb; the class-level attributes add logging, session and exception context.
    /// </summary>
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    [ExceptionContext("外貨", "DAFCU", ServerLayerType.DataAccess)]
    internal class DAForeignCurrency : ContextBoundObject
    {
        /// <summary>
        /// Same text as the first ExceptionContext argument on the class.
        /// </summary>
        internal const string Info = "外貨";
        internal const string ErrCode = "DAFCU";

        #region STATIC METHODS
        /// <summary>
        /// Only Id, Code, Name, ISOCurrencyCode and UpdateTime can be filtered, so there is no
        /// filter on Kana, DecimalPlaces or OrgId. The lengths 3 and 40 match the Code, Name and
        /// ISOCurrencyCode sizes used in BatchInsert. A null condition adds nothing, which leaves
        /// the query unfiltered.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEForeignCurrencyCondition beCondition)
        {
            if (beCondition == null) return;
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, 
                                            "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, 
                                                 "Code", beCondition.Code, beCondition.CodeCollection, 3);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, 
                                                 "Name", beCondition.Name, beCondition.NameCollection, 40);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.ISOCurrencyCodeOperator, 
                                                 "ISOCurrencyCode", beCondition.ISOCurrencyCode, beCondition.ISOCurrencyCodeCollection, 3);
            // UpdateTime passes a typed null list, so it supports only a single-value comparison
            // and no collection match.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.UpdateTimeOperator, 
                                           "UpdateTime", beCondition.UpdateTime, (List<DateTime>)null);
        }

        /// <summary>
        /// Columns are read by position, so the gateway's SelectPhrase must list Id, Code, Name,
        /// Kana, ISOCurrencyCode, DecimalPlaces, OrgId and UpdateTime in exactly this order.
        /// </summary>
        protected static BEForeignCurrency CreateFromReader(IDataReader reader)
        {
            BEForeignCurrency foreignCurrency = new BEForeignCurrency();
            int index = 0;
            // Id and DecimalPlaces are read with raw GetInt32/GetInt16, not a TableGateway helper,
            // so these columns are expected to hold a value.
            foreignCurrency.Id = reader.GetInt32(index++);
            foreignCurrency.Code = TableGateway.FromDBString(reader, index++);
            foreignCurrency.Name = TableGateway.FromDBString(reader, index++);
            foreignCurrency.Kana = TableGateway.FromDBString(reader, index++);
            foreignCurrency.ISOCurrencyCode = TableGateway.FromDBString(reader, index++);
            foreignCurrency.DecimalPlaces = reader.GetInt16(index++);
            foreignCurrency.OrgId = TableGateway.FromDBInt(reader, index++);
            foreignCurrency.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return foreignCurrency;
        }
        #endregion

        #region PUBLIC & PROTECTED METHODS
        /// <summary>
        /// Returns the same list it was given, not a copy.
        /// </summary>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Insert)]
        public virtual List<BEForeignCurrency> BatchInsert(List<BEForeignCurrency> beInsertList, out int insertedCount)
        {
            // A null or empty list writes nothing, sets insertedCount to 0 and returns a new empty
            // list.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                insertedCount = 0;
                return new List<BEForeignCurrency>();
            }

            // One entry per column with its DbType, size and value selector. Kana, OrgId and
            // UpdateTime go through the TableGateway ToDB converters, like the single-row Insert.
            List<BatchCommandData<BEForeignCurrency>> insertPhraseArray = new List<BatchCommandData<BEForeignCurrency>>
            {
                new BatchCommandData<BEForeignCurrency>("Id", DbType.Int32, null, foreignCurrency => foreignCurrency.Id),
                new BatchCommandData<BEForeignCurrency>("Code", DbType.StringFixedLength, 3, foreignCurrency => foreignCurrency.Code),
                new BatchCommandData<BEForeignCurrency>("Name", DbType.String, 40, foreignCurrency => foreignCurrency.Name),
                new BatchCommandData<BEForeignCurrency>("Kana", DbType.String, 5, foreignCurrency => TableGateway.ToDBString(foreignCurrency.Kana)),
                new BatchCommandData<BEForeignCurrency>("ISOCurrencyCode", DbType.String, 3, foreignCurrency => foreignCurrency.ISOCurrencyCode),
                new BatchCommandData<BEForeignCurrency>("DecimalPlaces", DbType.Int16, null, foreignCurrency => foreignCurrency.DecimalPlaces),
                new BatchCommandData<BEForeignCurrency>("OrgId", DbType.Int32, null, foreignCurrency => TableGateway.ToDBInt(foreignCurrency.OrgId)),
                new BatchCommandData<BEForeignCurrency>("UpdateTime", DbType.DateTime, null, foreignCurrency => TableGateway.ToDBDateTime(foreignCurrency.UpdateTime))
            };

            // Only entities whose Id is 0 need a generated key. For example, with 5 items of which
            // 3 have Id 0, one call reserves 3 Ids and startId is the first of them.
            int batchInsertCount = beInsertList.Count(target => target.Id == 0);
            int startId = new DAIdGenerator().New("ForeignCurrency", batchInsertCount);

            // The Id block's start is handed to the command together with the column list.
            // UpdateTime is written as the entities hold it and is not stamped here.
            BatchInsertCommand<BEForeignCurrency> batchInsertCommand = new BatchInsertCommand<BEForeignCurrency>("ForeignCurrency", 10, insertPhraseArray, null, startId);
            insertedCount = batchInsertCommand.Execute(beInsertList);

            return beInsertList;
        }

        /// <summary>
        /// Changes only OrgId and UpdateTime, matching rows by Id; other columns are left as they
        /// are.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEForeignCurrency> BatchUpdateOrgId(List<BEForeignCurrency> beUpdateList)
        {
            // A null or empty list runs no command and returns a new empty list.
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                return new List<BEForeignCurrency>();
            }

            List<BatchCommandData<BEForeignCurrency>> updatePhraseArray = new List<BatchCommandData<BEForeignCurrency>>
            {
                new BatchCommandData<BEForeignCurrency>("OrgId", DbType.Int32, null, foreignCurrency => TableGateway.ToDBInt(foreignCurrency.OrgId)),
                new BatchCommandData<BEForeignCurrency>("UpdateTime", DbType.DateTime, null, foreignCurrency => TableGateway.ToDBDateTime(foreignCurrency.UpdateTime))
            };
            List<BatchCommandData<BEForeignCurrency>> wherePhraseArray = new List<BatchCommandData<BEForeignCurrency>>
            {
                new BatchCommandData<BEForeignCurrency>("Id", DbType.Int32, null, foreignCurrency => foreignCurrency.Id)
            };

            BatchUpdateCommand<BEForeignCurrency> batchUpdateCommand = new BatchUpdateCommand<BEForeignCurrency>("ForeignCurrency", 10, updatePhraseArray, null, wherePhraseArray);
            // The command's return value is discarded; the caller gets back the same list it
            // passed in.
            batchUpdateCommand.Execute(beUpdateList);

            return beUpdateList;
        }

        /// <summary>
        /// When withUpdlock is true, lock hints are added at two places in the SQL. One goes right
        /// after the select phrase and the other after ORDER BY, the positions where SQL Server and
        /// PostgreSQL take their lock clause.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEForeignCurrency> Select(BEForeignCurrencyCondition beCondition, bool withUpdlock)
        {
            List<BEForeignCurrency> result = new List<BEForeignCurrency>();
            ForeignCurrencyGateway gateway = new ForeignCurrencyGateway();
            StringBuilder query = new StringBuilder();
            // whereQuery writes into the same StringBuilder as query, so filter text lands right
            // after whatever has already been appended.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // The WHERE text has to be appended before ORDER BY below, because both write into the
            // same builder.
            if (beCondition != null) AppendWherePhrase(whereQuery, beCondition);

            List<string> orderByColumns = new List<string>();
            // With no condition, rows are ordered by Code ascending.
            BEForeignCurrencyCondition.OrderByType orderBy = beCondition != null
                ? beCondition.OrderBy
                : BEForeignCurrencyCondition.OrderByType.Code;
            // An OrderBy value not handled here leaves orderByColumns empty, and the query then
            // gets no ORDER BY.
            switch (orderBy)
            {
                case BEForeignCurrencyCondition.OrderByType.Code:
                    orderByColumns.AddRange(new string[] { "Code" });
                    break;
                case BEForeignCurrencyCondition.OrderByType.Kana:
                    orderByColumns.AddRange(new string[] { "Kana" });
                    break;
            }

            if (orderByColumns.Count > 0)
            {
                // OrderByDirection true means ascending; with no condition it defaults to
                // ascending.
                bool ascending = beCondition == null || beCondition.OrderByDirection;
                StringBuilder orderByPhrase = new StringBuilder();
                orderByPhrase.Append(" ORDER BY ");
                orderByPhrase.Append(string.Join(", ", orderByColumns.ConvertAll(column => DatabaseFactory.GetOrderbyColumn(column, ascending)).ToArray()));
                query.Append(orderByPhrase.ToString());
            }

            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Every row is mapped through CreateFromReader, so the positional column order there
            // must hold.
            using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }

            return result;
        }

        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual List<BEForeignCurrency> Select(BEForeignCurrencyCondition beCondition)
        {
            // Reads without a lock hint.
            return Select(beCondition, false);
        }

        /// <summary>
        /// Uses the same filter rules as Select but ignores ordering; with a null condition it
        /// counts every row.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEForeignCurrencyCondition beCondition)
        {
            ForeignCurrencyGateway gateway = new ForeignCurrencyGateway();
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            query.Append(gateway.SelectCountPhrase);
            if (beCondition != null) AppendWherePhrase(whereQuery, beCondition);
            // The scalar is cast straight to int.
            return (int)gateway.ExecuteScalar(query, whereQuery.Parameters);
        }

        /// <summary>
        /// Fills in beInsert itself and returns that same instance. beInsert must not be null.
        /// </summary>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Insert)]
        public virtual BEForeignCurrency Insert(BEForeignCurrency beInsert)
        {
            ForeignCurrencyGateway gateway = new ForeignCurrencyGateway();
            // Any Id already on the entity is overwritten with a newly generated one.
            beInsert.Id = new DAIdGenerator().New("ForeignCurrency");
            // Local time, not UTC; the same value is written and left on the entity.
            beInsert.UpdateTime = DateTime.Now;
            gateway.Insert(beInsert.Id, beInsert.Code, beInsert.Name, TableGateway.ToDBString(beInsert.Kana),
                           beInsert.ISOCurrencyCode, beInsert.DecimalPlaces, TableGateway.ToDBInt(beInsert.OrgId),
                           TableGateway.ToDBDateTime(beInsert.UpdateTime));
            return beInsert;
        }

        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(BEForeignCurrency beDelete)
        {
            ForeignCurrencyGateway gateway = new ForeignCurrencyGateway();
            // Only Id is used; the other fields of beDelete are ignored. Returns the gateway's
            // affected-row count.
            return gateway.Delete(beDelete.Id);
        }

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            ForeignCurrencyGateway gateway = new ForeignCurrencyGateway();
            // Deletes by key alone and returns the gateway's affected-row count.
            return gateway.Delete(id);
        }

        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEForeignCurrency Update(BEForeignCurrency beUpdate, out int updatedCount)
        {
            ForeignCurrencyGateway gateway = new ForeignCurrencyGateway();
            // Stamped before the write so that the entity and the row carry the same time.
            beUpdate.UpdateTime = DateTime.Now;
            updatedCount = gateway.Update(beUpdate.Id, beUpdate.Code, beUpdate.Name, TableGateway.ToDBString(beUpdate.Kana),
                                          beUpdate.ISOCurrencyCode, beUpdate.DecimalPlaces, TableGateway.ToDBInt(beUpdate.OrgId),
                                          TableGateway.ToDBDateTime(beUpdate.UpdateTime));
            return beUpdate;
        }

        /// <summary>
        /// Updates only Code and UpdateTime for the row with beChangeCode.Id, through hand-built
        /// SQL instead of a gateway method.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEForeignCurrency ChangeCode(BEForeignCurrency beChangeCode, out int updatedCount)
        {
            StringBuilder query = new StringBuilder();
            beChangeCode.UpdateTime = DateTime.Now;
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            // The SET clause is written first; whereQuery later appends the WHERE on Id to the
            // same builder.
            query.AppendFormat("UPDATE {0} SET Code = @Code, UpdateTime = @UpdateTime", "ForeignCurrency");
            // The SET parameters go into whereQuery.Parameters, so a single parameter collection
            // serves the whole statement.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 3, beChangeCode.Code));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));
            // The cast selects the nullable-int overload, which adds the Id condition and its
            // parameter.
            whereQuery.Append("Id", (int?)beChangeCode.Id);
            ForeignCurrencyGateway gateway = new ForeignCurrencyGateway();
            // The parameter array is copied into a new list for the gateway; updatedCount is the
            // row count it reports.
            updatedCount = gateway.ExecuteCommand(query, new List<IDbDataParameter>(whereQuery.GetParameterArray()));
            return beChangeCode;
        }
        #endregion
    }
}
