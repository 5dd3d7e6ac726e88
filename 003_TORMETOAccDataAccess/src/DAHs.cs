/*
 * Reads and writes rows of the Hs table. Select and SelectCount build their SQL in one
 * StringBuilder: the gateway's select phrase, optional lock hints, the WHERE text from
 * AppendWherePhrase and, for Select, an ORDER BY. Select then maps each row with CreateFromReader,
 * so column order matters. Insert, Update, ChangeCode and the two batch methods stamp the caller's
 * entities with the local clock before writing and return those same objects. Each public method
 * carries a transaction requirement and an exception verb for the context attributes on the class.
 */
namespace TORMETO.Acc.DataAccess
{
    using TORMETO.BaseFramework;
    using TORMETO.BaseFramework.DB;
    using TORMETO.BaseFramework.DataAccess;
    using TORMETO.BusinessComponent;
    using TORMETO.Acc.BusinessEntity;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Deriving from ContextBoundObject lets these context attributes take part in calls on
    /// instances. This is why the public methods are virtual and carry their own attributes.
    /// </summary>
    [TORMETO.BaseFramework.SessionContextAttribute(0), TORMETO.BaseFramework.LoggingContextAttribute, TORMETO.BaseFramework.ExceptionContextAttribute("本社支社情報", "DAHSI", ServerLayerType.DataAccess)]
	internal class DAHs : ContextBoundObject
    {
        /// <summary>
        /// Rows per round trip in BatchInsert. Each row adds 7 parameters, so a full batch sends
        /// 1960 parameters, which is below SQL Server's limit of 2100 per request.
        /// </summary>
        private const int BatchInsertMaxCount = 280;
        /// <summary>
        /// Same text and code as given to ExceptionContextAttribute above.
        /// </summary>
        internal const string Info = "本社支社情報";
        internal const string ErrCode = "DAHSI";
        
        /// <summary>
        /// withUpdlock asks for a row lock twice, at the two places the SQL Server and PostgreSQL
        /// syntaxes take one. What each DatabaseFactory call adds is decided there.
        /// </summary>
        [MethodException(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHs> Select(BEHsCondition beCondition, bool withUpdlock)
        {
            List<BEHs> list = new List<BEHs>();
            HsGateway hsdoClass = new HsGateway();
            StringBuilder queryBuilder = new StringBuilder();
            // The WHERE builder writes into the same queryBuilder, so the select phrase and the
            // SQL Server hint must be appended before any condition.
            var condition = new WhereQueryBuilder(queryBuilder);
            queryBuilder.Append(hsdoClass.SelectPhrase);
            if (withUpdlock)
            {
                queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                DAHs.AppendWherePhrase(condition, beCondition);
            }
            List<string> orderCondList = new List<string>();
            // A null condition orders by PartnerCode. No other order type has a case, so other
            // values leave orderCondList empty and the result unsorted.
            switch (beCondition?.OrderBy??BEHsCondition.OrderByType.PartnerCode)
            {
                case BEHsCondition.OrderByType.PartnerCode:
                    orderCondList.AddRange(new string[] { "PartnerCode"});
                    break;
            }
            if (orderCondList.Count > 0)
            {
                // Order is ascending unless a condition is given with OrderByDirection false. A
                // null condition or a true flag gives " ASC".
                string ad = !(beCondition != null && !beCondition.OrderByDirection) ? " ASC" : " DESC";
                // For the PartnerCode case this yields " ORDER BY PartnerCode ASC", with the
                // direction added to every column.
                string orderBy = " ORDER BY " + string.Join(", ", orderCondList.ConvertAll<string>(s => s + ad).ToArray());
                queryBuilder.Append(orderBy);
            }
            if (withUpdlock)
            {
                queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // The reader is disposed in the finally block even if mapping a row throws.
            IDataReader reader = hsdoClass.ExecuteReader(queryBuilder, condition.Parameters);
            try
            {
                while (reader.Read())
                {
                    list.Add(DAHs.CreateFromReader(reader));
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
            return list;
        }
        
        /// <summary>
        /// Counts with the same WHERE logic as Select but without ordering or locks. The scalar is
        /// unboxed straight to int.
        /// </summary>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Select)]
        public virtual int SelectCount(BEHsCondition beCondition)
        {
            HsGateway hsdoClass = new HsGateway();
            StringBuilder queryBuilder = new StringBuilder();
            var condition = new WhereQueryBuilder(queryBuilder);
            queryBuilder.Append(hsdoClass.SelectCountPhrase);
            if (beCondition != null)
            {
                AppendWherePhrase(condition, beCondition);
            }
            return (int)hsdoClass.ExecuteScalar(queryBuilder, condition.Parameters);
        }
        
        /// <summary>
        /// Any Id already on the entity is replaced by a freshly generated one for "Hs", and
        /// UpdateTime is set to local now. The mutated entity is returned so the caller sees both
        /// values.
        /// </summary>
        [MethodException(ExceptionVerbType.Entry), TransactionSupport(TransactionMode.Required)]
        public virtual BEHs Insert(BEHs beInsert)
        {
            HsGateway hsdoClass = new HsGateway();
            beInsert.Id = new DAIdGenerator().New("Hs");
            beInsert.UpdateTime = DateTime.Now;
            hsdoClass.Insert(beInsert.Id, beInsert.PartnerCode, TableGateway.ToDBString(beInsert.Comment), TableGateway.ToDBDateTime(beInsert.CreationTime), beInsert.CreationCount, TableGateway.ToDBDateTime(beInsert.IntroductionTime), TableGateway.ToDBDateTime(beInsert.UpdateTime));
            return beInsert;
        }
        
        /// <summary>
        /// UpdateTime on the caller's entity is overwritten before the write, even when
        /// updatedCount comes back 0.
        /// </summary>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Update)]
        public virtual BEHs Update(BEHs beUpdate, out int updatedCount)
        {
            HsGateway hsdoClass = new HsGateway();
            beUpdate.UpdateTime = DateTime.Now;
            updatedCount = hsdoClass.Update(beUpdate.Id, beUpdate.PartnerCode, TableGateway.ToDBString(beUpdate.Comment), TableGateway.ToDBDateTime(beUpdate.CreationTime), beUpdate.CreationCount, TableGateway.ToDBDateTime(beUpdate.IntroductionTime), TableGateway.ToDBDateTime(beUpdate.UpdateTime));
            return beUpdate;
        }
        
        /// <summary>
        /// Writes only PartnerCode and UpdateTime, matched by Id, through hand-built SQL rather
        /// than the gateway. Other columns in the database stay as they are.
        /// </summary>
        [MethodException(ExceptionVerbType.Update), TransactionSupport(TransactionMode.Required)]
        public virtual BEHs ChangeCode(BEHs beChangeCode, out int updatedCount)
        {
            StringBuilder queryBuilder = new StringBuilder();
            beChangeCode.UpdateTime = DateTime.Now;
            var builder = new WhereQueryBuilder(queryBuilder);
            queryBuilder.AppendFormat("UPDATE {0} SET PartnerCode = @PartnerCode, UpdateTime = @UpdateTime", "Hs");
            builder.Parameters.Add(DatabaseFactory.CreateParameter("@PartnerCode", DbType.String, 4, beChangeCode.PartnerCode));
            builder.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));
            // Adds the WHERE condition on Id to the same queryBuilder, after the SET list.
            builder.Append<int>("Id", beChangeCode.Id);
            updatedCount = new Database().ExecuteCommand(queryBuilder.ToString(), builder.GetParameterArray());
            return beChangeCode;
        }
        
        /// <summary>
        /// Takes the time from the database server, not the local clock used by the insert and
        /// update methods.
        /// </summary>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Execute)]
        public virtual DateTime GetHsDataCreationTime()
        {
            object o = new Database().ExecuteScalar("SELECT CURRENT_TIMESTAMP");
            return Convert.ToDateTime(o);
        }
        
        /// <summary>
        /// MAX over an empty table yields NULL, so the result stays 0. Otherwise the first non-null
        /// value is returned.
        /// </summary>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Execute)]
        public virtual int GetMaxHsDataCreationCount()
        {
            int result = 0;
            using (IDataReader reader = new Database().ExecuteReader("SELECT MAX(CreationCount) FROM Hs", CommandBehavior.SingleResult))
            {
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        result = reader.GetInt32(0);
                        break;
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// An empty or null list returns a new empty list and 0, not the input list.
        /// </summary>
        [MethodException(ExceptionVerbType.Entry), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHs> BatchInsert(List<BEHs> beHsList, out int insertedCount)
        {
            if (beHsList == null || beHsList.Count == 0)
            {
                insertedCount = 0;
                return new List<BEHs>();
            }
            StringBuilder queryBase = new StringBuilder();
            List<IDbDataParameter> queryParams = new List<IDbDataParameter>();
            HsGateway insertGateway = new HsGateway();
            // IDs are reserved in one call only for rows whose Id is 0. The return value is used
            // as the first of a consecutive block. For Ids 0, 7, 0 with block start n, rows get n,
            // 7, n+1.
            int newIdCount = beHsList.Count(target => target.Id == 0);
            int nextId = 0;
            if (newIdCount > 0)
            {
                nextId = new DAIdGenerator().New("Hs", newIdCount);
            }
            DateTime now = DateTime.Now;
            int beIndex = 0;
            int totInsertCount = 0;
            // Each row appends its own INSERT statement whose parameter names carry the row's
            // position in the current batch. Row 3 uses @Id3, @PartnerCode3 and so on.
            beHsList.ForEach(beInsert =>
            {
                beIndex++;
                string countSuffix = beIndex.ToString();
                queryBase.Append("INSERT INTO ");
                queryBase.Append("Hs");
                queryBase.Append(" (");
                foreach (string colunm in insertGateway.ColumnList)
                {
                    queryBase.Append(colunm);
                    queryBase.Append(", ");
                }
                // Drops the trailing ", " after the last column name.
                queryBase.Remove(queryBase.Length - 2, 2);
                queryBase.Append(") VALUES (");
                foreach (string colunm in insertGateway.ColumnList)
                {
                    queryBase.Append("@");
                    queryBase.Append(colunm);
                    // AppendLine puts a line break after each parameter name. The ", " that
                    // follows stays on the next line, so the Remove below still trims exactly that
                    // separator.
                    queryBase.AppendLine(countSuffix);
                    queryBase.Append(", ");
                }
                queryBase.Remove(queryBase.Length - 2, 2);
                queryBase.Append(");");
                queryBase.AppendLine();
                
                if (beInsert.Id == 0)
                {
                    beInsert.Id = nextId++;
                }
                // Every row in the call, across all batches, gets the same UpdateTime.
                beInsert.UpdateTime = now;
                queryParams.Add(DatabaseFactory.CreateParameter("@Id" + countSuffix, DbType.Int32, beInsert.Id));
                // Parameter names must match the gateway's ColumnList names, because the VALUES
                // list was built from ColumnList.
                queryParams.Add(DatabaseFactory.CreateParameter("@PartnerCode" + countSuffix, DbType.String, 4, beInsert.PartnerCode));
                queryParams.Add(DatabaseFactory.CreateParameter("@Comment" + countSuffix, DbType.String, 40, beInsert.Comment));
                queryParams.Add(DatabaseFactory.CreateParameter("@CreationTime" + countSuffix, DbType.DateTime, TableGateway.ToDBDateTime(beInsert.CreationTime)));
                queryParams.Add(DatabaseFactory.CreateParameter("@CreationCount" + countSuffix, DbType.Int32, beInsert.CreationCount));
                queryParams.Add(DatabaseFactory.CreateParameter("@IntroductionTime" + countSuffix, DbType.DateTime, TableGateway.ToDBDateTime(beInsert.IntroductionTime)));
                queryParams.Add(DatabaseFactory.CreateParameter("@UpdateTime" + countSuffix, DbType.DateTime, TableGateway.ToDBDateTime(beInsert.UpdateTime)));
                    
                // Sends a full batch and starts over with index 0, so suffixes repeat only in
                // separate commands. 600 rows go out as batches of 280, 280 and 40.
                if (beIndex == DAHs.BatchInsertMaxCount)
                {
                    totInsertCount += insertGateway.ExecuteCommand(queryBase, queryParams);
                    queryBase = new StringBuilder();
                    queryParams.Clear();
                    beIndex = 0;
                }
            });
            // Sends the partial batch left after the loop.
            if (queryBase.Length > 0)
            {
                totInsertCount += insertGateway.ExecuteCommand(queryBase, queryParams);
            }
            insertedCount = totInsertCount;
            return beHsList;
        }
        
        /// <summary>
        /// Sets CreationTime, IntroductionTime and UpdateTime to one shared now, and CreationCount
        /// to 0, for every listed Id. It uses one IN list per command and mirrors the same values
        /// onto the entities.
        /// </summary>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Update)]
        public virtual List<BEHs> BatchUpdateHsIntroduction(List<BEHs> beHsList)
        {
            if (beHsList == null || beHsList.Count == 0)
            {
                return new List<BEHs>();
            }
            StringBuilder queryBase = new StringBuilder();
            List<IDbDataParameter> queryParams = new List<IDbDataParameter>();
            var database = new Database();
            int updatedRecordCount = 0;
            DateTime now = DateTime.Now;
            queryBase.Append("UPDATE ");
            queryBase.Append("Hs");
            queryBase.Append(" SET ");
            queryBase.Append("CreationTime = @DateTime, ");
            queryBase.Append("CreationCount = @CreationCount, ");
            queryBase.Append("IntroductionTime = @DateTime, ");
            queryBase.Append("UpdateTime = @DateTime");
            IDbDataParameter dateTimeParam = DatabaseFactory.CreateParameter("@DateTime", DbType.DateTime, TableGateway.ToDBDateTime(now));
            IDbDataParameter creationCountParam = DatabaseFactory.CreateParameter("@CreationCount", DbType.Int32, 0);
            // {0} is a string.Format slot filled with each batch's "@Id1, @Id2, ..." list. The
            // rest of the text has no braces.
            queryBase.Append(" WHERE Id IN ({0})");
            string queryString = queryBase.ToString();
            StringBuilder inPramString = new StringBuilder();
            beHsList.ForEach(beUpdate =>
            {
                updatedRecordCount++;
                if (inPramString.Length > 0)
                {
                    inPramString.Append(", ");
                }
                string countSuffix = updatedRecordCount.ToString();
                inPramString.Append("@Id");
                inPramString.Append(countSuffix);
                queryParams.Add(DatabaseFactory.CreateParameter("@Id" + countSuffix, DbType.Int32, beUpdate.Id));
                beUpdate.CreationCount = 0;
                beUpdate.CreationTime = now;
                beUpdate.IntroductionTime = now;
                beUpdate.UpdateTime = now;
                
                // Flushes every 2000 Ids. Each command gets the two shared parameters added last,
                // giving 2002 in all. The counter then restarts, so the next batch reuses @Id1
                // onward.
                if (updatedRecordCount == 2000)
                {
                    queryParams.Add(dateTimeParam);
                    queryParams.Add(creationCountParam);
                    database.ExecuteCommand(
                        string.Format(queryString, inPramString.ToString()), queryParams.ToArray());
                    inPramString = new StringBuilder();
                    queryParams.Clear();
                    updatedRecordCount = 0;
                }
            });
            // Sends the remaining Ids. The number of rows updated is not returned.
            if (inPramString.Length > 0)
            {
                queryParams.Add(dateTimeParam);
                queryParams.Add(creationCountParam);
                database.ExecuteCommand(String.Format(queryString, inPramString.ToString()),
                    queryParams.ToArray());
            }
            return beHsList;
        }
        
        /// <summary>
        /// Reads columns by position, so the gateway's select phrase must list Id, PartnerCode,
        /// Comment, CreationTime, CreationCount, IntroductionTime and UpdateTime in that order. Id
        /// and CreationCount are read with GetInt32, so NULL values there are not handled.
        /// </summary>
        protected static BEHs CreateFromReader(IDataReader reader)
        {
            BEHs bEHsClass = new BEHs();
            int num = 0;
            bEHsClass.Id = reader.GetInt32(num++);
            bEHsClass.PartnerCode = TableGateway.FromDBString(reader, num++);
            bEHsClass.Comment = TableGateway.FromDBString(reader, num++);
            bEHsClass.CreationTime = TableGateway.FromDBDateTime(reader, num++);
            bEHsClass.CreationCount = reader.GetInt32(num++);
            bEHsClass.IntroductionTime = TableGateway.FromDBDateTime(reader, num++);
            bEHsClass.UpdateTime = TableGateway.FromDBDateTime(reader, num++);
            return bEHsClass;
        }

        /// <summary>
        /// Adds conditions on Id and on PartnerCode, the latter with size 4. Each uses the
        /// condition's operator, single value and collection.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEHsCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }
            
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, "PartnerCode", beCondition.Code, beCondition.CodeCollection, 4);
        }

        /// <summary>
        /// Same query as the locking overload, without lock hints.
        /// </summary>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Select)]
        public virtual List<BEHs> Select(BEHsCondition beCondition)
        {
            return this.Select(beCondition, false);
        }

        /// <summary>
        /// Deletes by the entity's Id and returns the gateway's row count.
        /// </summary>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(BEHs beDelete)
        {
            HsGateway hsdoClass = new HsGateway();
            return hsdoClass.Delete(beDelete.Id);
        }

        /// <summary>
        /// Same as the entity overload, by key value.
        /// </summary>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(int id)
        {
            HsGateway hsdoClass = new HsGateway();
            return hsdoClass.Delete(id);
        }
    }
}
