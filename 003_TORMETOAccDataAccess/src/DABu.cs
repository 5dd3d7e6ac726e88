/*
 * Reads and writes rows of the Bu table, turning each result row into a BEBu and each BEBu back
 * into column values. Queries are built as text in one StringBuilder: a select phrase from
 * BuGateway, then WHERE clauses that WhereQueryBuilder writes into that same builder, then ORDER
 * BY and lock hints. Reads go through BuGateway, whose reader is switched to LocalDatabase when a
 * condition asks for cached data. Single-row inserts, updates and deletes go through a BuGateway
 * set to DataSyncType.Batch. Hand-written UPDATE statements and batch commands run against
 * Database and then write their own LocalDatabase sync log entry naming the affected rows.
 * SyncCache pulls the table, plus any named sub-tables, into LocalDatabase.
 */
namespace TORMETO.Acc.DataAccess
{
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.BaseFramework;
    using TORMETO.BaseFramework.DataAccess;
    using TORMETO.BaseFramework.DB;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// The first two attribute arguments repeat the Info and ErrCode constants below, so a change
    /// to one should be made to the other as well.
    /// </summary>
    [ExceptionContext("事業", "DABUM", ServerLayerType.DataAccess), LoggingContext, SessionContext(SessionMode.FullAuto)]
    internal class DABu : ContextBoundObject
    {
        /// <summary>
        /// BatchInsert and BatchUpdateOrgId pass the literal 10 rather than these constants, so
        /// editing a constant alone does not change their block size.
        /// </summary>
        private const int BatchInsertBlockCount = 10;
        private const int BatchUpdateBlockCount = 10;
        /// <summary>
        /// Sync-log criteria text; for Id 42 it yields "Id = 42". The methods below repeat this
        /// literal instead of referring to the constant.
        /// </summary>
        private const string SyncLogFormat = "Id = {0}";
        internal const string Info = "事業";
        internal const string ErrCode = "DABUM";

        /// <summary>
        /// Adds one WHERE term for each condition field, all into the builder the query wraps, so
        /// it must run after the select phrase and before ORDER BY. The numbers 6, 20 and 40 match
        /// the column sizes used for Code, ExtendedCode and Name in the write methods.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBuCondition beCondition)
        {
            if (beCondition != null)
            {
                WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
                WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection);
                WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 6, false);
                WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.ExtendedCodeOperator, "ExtendedCode", beCondition.ExtendedCode, beCondition.ExtendedCodeCollection, 20);
                WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 40);
                WhereQueryBuilderHelper.Append<bool>(whereQuery, beCondition.DeletableOperator, "Deletable", beCondition.Deletable, null);
                WhereQueryBuilderHelper.Append<DateTime>(whereQuery, beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, null);
            }
        }

        [MethodException(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Required)]
        public List<BEBu> Select(BEBuCondition beCondition, bool withUpdlock)
        {
            // Small or non-IN queries run in one statement. An IN list of 900 or more ids is split
            // into parts by SplitParameters.
            if ((beCondition == null) || (beCondition.IdOperator != WhereQueryOperator.In) || (beCondition.IdCollection.Count < 900))
            {
                return SelectCore(beCondition, withUpdlock);
            }
            List<BEBu> list = new List<BEBu>();
            // Each part runs as its own query on a cloned condition, so the original condition's
            // IdCollection is left untouched. Results are appended part after part, so ORDER BY
            // holds only within each part, not across the whole returned list.
            foreach (List<int> list2 in DATool.SplitParameters<int>(beCondition.IdCollection))
            {
                BEBuCondition condition = beCondition.Clone();
                condition.IdCollection = list2;
                list.AddRange(this.SelectCore(condition, withUpdlock));
            }
            return list;
        }

        /// <summary>
        /// Builds the SELECT text in a fixed order: select phrase, optional SQL Server hint, WHERE,
        /// ORDER BY, then optional PostgreSQL hint. It then reads every row through
        /// CreateFromReader. A null condition gives an unfiltered query sorted by Code ascending.
        /// </summary>
        public List<BEBu> SelectCore(BEBuCondition beCondition, bool withUpdlock)
        {
            List<BEBu> list = new List<BEBu>();
            BuGateway gateway = new BuGateway();
            StringBuilder builder = new StringBuilder();
            if ((beCondition != null) && beCondition.ByCache)
            {
                // ByCache sends the query to the local cache database instead of the main one. The
                // same flag also reaches GetOrderbyColumn below.
                gateway.DatabaseReader = new LocalDatabase();
            }
            WhereQueryBuilder query = new WhereQueryBuilder(builder);
            builder.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                // This hint goes right after the select phrase, the position of a SQL Server table
                // hint. The PostgreSQL hint is added after ORDER BY instead, where a FOR UPDATE
                // clause must come.
                builder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                AppendWherePhrase(query, beCondition);
            }
            List<string> list2 = new List<string>();
            // A null condition falls back to Code ordering. Any OrderBy value other than Code or
            // Kana leaves the list empty, so no ORDER BY is written.
            switch ((beCondition?.OrderBy ?? BEBuCondition.OrderByType.Code))
            {
                case BEBuCondition.OrderByType.Code:
                    list2.AddRange(new string[] { "Code" });
                    break;

                case BEBuCondition.OrderByType.Kana:
                    list2.AddRange(new string[] { "Kana" });
                    break;
            }
            if (list2.Count > 0)
            {
                // Sort direction is ascending when there is no condition or when OrderByDirection
                // is true, and descending only when it is false.
                bool asc = ((beCondition == null) || beCondition.OrderByDirection) ? true : false;
                StringBuilder builder2 = new StringBuilder();
                builder2.Append(" ORDER BY ");
                bool byCache = (beCondition != null) && beCondition.ByCache;
                builder2.Append(string.Join<string>(", ", list2.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, asc, byCache)).ToArray<string>()));
                builder.Append(builder2.ToString());
            }
            if (withUpdlock)
            {
                builder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // Parameters collected by the WhereQueryBuilder travel with the text, so the SQL and
            // its parameter list must come from the same builder pair.
            using (IDataReader reader = gateway.ExecuteReader(builder, query.Parameters))
            {
                while (reader.Read())
                {
                    list.Add(CreateFromReader(reader));
                }
            }
            return list;
        }

        [MethodException(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBu> SelectNotDeletableBu()
        {
            List<BEBu> list = new List<BEBu>();
            BuGateway gateway = new BuGateway
            {
                DatabaseReader = new LocalDatabase()
            };
            StringBuilder builder = new StringBuilder();
            WhereQueryBuilder query = new WhereQueryBuilder(builder);
            builder.Append(gateway.SelectPhrase);
            query.Append<short>("Deletable", 0);
            builder.Append(" ORDER BY Code ASC");
            using (IDataReader reader = gateway.ExecuteReader(builder, query.Parameters))
            {
                while (reader.Read())
                {
                    list.Add(CreateFromReader(reader));
                }
            }
            return list;
        }

        [MethodException(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBu> SelectNotDeletableBu(int mgrId)
        {
            List<BEBu> list = new List<BEBu>();
            BuGateway gateway = new BuGateway();
            StringBuilder builder = new StringBuilder();
            WhereQueryBuilder query = new WhereQueryBuilder(builder);
            builder.Append(gateway.SelectPhrase);
            query.Append<short>("Deletable", 0);
            query.Append<int>("MgrId", mgrId);
            builder.Append(" ORDER BY Code ASC");
            using (IDataReader reader = gateway.ExecuteReader(builder, query.Parameters))
            {
                while (reader.Read())
                {
                    list.Add(CreateFromReader(reader));
                }
            }
            return list;
        }

        [MethodException(ExceptionVerbType.Update), TransactionSupport(TransactionMode.Required)]
        public virtual BEBu ChangeCode(BEBu beChangeCode, out int updatedCount)
        {
            StringBuilder builder = new StringBuilder();
            // The new timestamp is written onto the caller's object before the parameter is built,
            // so the returned entity carries the stored UpdateTime.
            beChangeCode.UpdateTime = DateTime.Now;
            WhereQueryBuilder builder2 = new WhereQueryBuilder(builder);
            builder.AppendFormat("UPDATE {0} SET Code = @Code, ExtendedCode = @ExtendedCode, UpdateTime = @UpdateTime", "Bu");
            builder2.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 6, beChangeCode.Code));
            builder2.Parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 20, beChangeCode.ExtendedCode));
            builder2.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(beChangeCode.UpdateTime)));
            // Appending Id through the WHERE builder after the SET text adds the WHERE clause,
            // which limits the update to this one row.
            builder2.Append<int>("Id", beChangeCode.Id);
            updatedCount = new Database().ExecuteCommand(builder.ToString(), builder2.GetParameterArray());
            // A sync log entry is written only when a row actually changed, with criteria such as
            // "Id = 42" for Id 42.
            if (updatedCount > 0)
            {
                new LocalDatabase().WriteSyncLog("Bu", SyncCommandType.Update, string.Format("Id = {0}", beChangeCode.Id));
            }
            return beChangeCode;
        }

        [MethodException(ExceptionVerbType.Update), TransactionSupport(TransactionMode.Required)]
        public virtual BEBu ChangeExtendedCode(BEBu beChangeCode, out int updatedCount)
        {
            StringBuilder builder = new StringBuilder();
            beChangeCode.UpdateTime = DateTime.Now;
            WhereQueryBuilder _builder = new WhereQueryBuilder(builder);
            builder.AppendFormat("UPDATE {0} SET ExtendedCode = @ExtendedCode, UpdateTime = @UpdateTime", "Bu");
            _builder.Parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 20, beChangeCode.ExtendedCode));
            _builder.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(beChangeCode.UpdateTime)));
            _builder.Append<int>("Id", beChangeCode.Id);
            updatedCount = new Database().ExecuteCommand(builder.ToString(), _builder.GetParameterArray());
            if (updatedCount > 0)
            {
                new LocalDatabase().WriteSyncLog("Bu", SyncCommandType.Update, string.Format("Id = {0}", beChangeCode.Id));
            }
            return beChangeCode;
        }

        [MethodException(ExceptionVerbType.Update), TransactionSupport(TransactionMode.Required)]
        public virtual int AdjustCodeLengthFillZero(int codeLength)
        {
            StringBuilder _builder = new StringBuilder();
            WhereQueryBuilder _builder2 = new WhereQueryBuilder(_builder);
            string str = string.Empty;
            string str2 = "%[^0-9\n]%";
            // With codeLength 4 and Code "12", @Zero is "0000" and RIGHT("0000" + "12", 4) gives
            // "0012". RIGHT also cuts longer codes: "123456" becomes "3456".
            str = "RIGHT(@Zero + RTRIM(Code), @CodeLength)";
            _builder.AppendFormat("UPDATE {0} SET ", "Bu");
            _builder.Append("Code = ");
            _builder.Append(str);
            _builder.Append(", ");
            // In the SET list, Code here still means the value before this UPDATE, so the test
            // compares ExtendedCode with the old Code.
            _builder.Append("ExtendedCode = (CASE WHEN Code = ExtendedCode THEN ");
            _builder.Append(str);
            _builder.Append(" ELSE ExtendedCode END)");
            _builder.Append(", ");
            _builder.Append("UpdateTime = @UpdateTime");
            // Formatting 0 with "D" plus the length gives that many zeros; for codeLength 4 the
            // format is {0:D4} and the result is "0000".
            _builder2.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 6, string.Format("{0:D" + codeLength.ToString() + "}", 0)));
            _builder2.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength));
            _builder2.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));
            _builder.Append(" WHERE ");
            // The pattern matches any code that holds a character other than a digit or a newline.
            // NOT LIKE therefore keeps only codes made entirely of digits.
            _builder.Append("RTRIM(Code) NOT LIKE @NotNumberCodePattern");
            _builder2.Parameters.Add(DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, str2.Length, str2));
            int num = new Database().ExecuteCommand(_builder.ToString(), _builder2.GetParameterArray());
            if (num > 0)
            {
                // One sync entry with criteria "Id > 0" covers every row the UPDATE may have
                // changed.
                new LocalDatabase().WriteSyncLog("Bu", SyncCommandType.Update, "Id > 0");
            }
            return num;
        }

        [MethodException(ExceptionVerbType.Insert), TransactionSupport(TransactionMode.Required)]
        public virtual BEBu Insert(BEBu beInsert)
        {
            BuGateway gateway = new BuGateway {
                SyncType = new DataSyncType?(DataSyncType.Batch)
            };
            // A fresh Id from the generator always replaces any Id already on the entity. The
            // caller gets the same object back with Id and UpdateTime filled in.
            beInsert.Id = new DAIdGenerator().New("Bu");
            beInsert.UpdateTime = DateTime.Now;
            // Deletable is stored as 1 or 0. TaxCategory is stored as its short value, which
            // CreateFromReader casts back.
            gateway.Insert(beInsert.Id, beInsert.MgrId, beInsert.Code, beInsert.ExtendedCode, beInsert.Name, TableGateway.ToDBString(beInsert.Kana), beInsert.Deletable ? ((short)1) : ((short)0), TableGateway.ToDBInt(beInsert.OrgId), TableGateway.ToDBDateTime(beInsert.UpdateTime), (short)beInsert.TaxCategory);
            return beInsert;
        }

        [MethodException(ExceptionVerbType.Delete), TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEBu beDelete)
        {
            // Only the entity's Id is used to pick the row.
            return new BuGateway { SyncType = new DataSyncType?(DataSyncType.Batch) }.Delete(beDelete.Id);
        }

        [MethodException(ExceptionVerbType.Delete), TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            // This overload throws on every call; deletion goes through the BEBu overload.
            throw new NotImplementedException("使っていません。");
        }

        [MethodException(ExceptionVerbType.Insert), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBu> BatchInsert(List<BEBu> beInsertList, out int insertedCount)
        {
            // A null or empty list returns a new empty list, with insertedCount set to 0 and
            // nothing written.
            if ((beInsertList == null) || (beInsertList.Count == 0))
            {
                insertedCount = 0;
                return new List<BEBu>();
            }
            int num = 0;
            List<BatchCommandData<BEBu>> list = new List<BatchCommandData<BEBu>>();
            // Each entry gives a column name, DbType, size (null where none is set) and a selector
            // that reads the value from an entity. The entries follow the same column order that
            // CreateFromReader reads.
            list.Add(new BatchCommandData<BEBu>("Id", DbType.Int32, null, bu => bu.Id));
            list.Add(new BatchCommandData<BEBu>("MgrId", DbType.Int32, null, bu => bu.MgrId));
            list.Add(new BatchCommandData<BEBu>("Code", DbType.StringFixedLength, 6, bu => bu.Code));
            list.Add(new BatchCommandData<BEBu>("ExtendedCode", DbType.String, 20, bu => bu.ExtendedCode));
            list.Add(new BatchCommandData<BEBu>("Name", DbType.String, 40, bu => bu.Name));
            list.Add(new BatchCommandData<BEBu>("Kana", DbType.String, 5, bu => TableGateway.ToDBString(bu.Kana)));
            list.Add(new BatchCommandData<BEBu>("Deletable", DbType.Int16, null, bu => bu.Deletable ? ((short)1) : ((short)0)));
            list.Add(new BatchCommandData<BEBu>("OrgId", DbType.Int32, null, bu => TableGateway.ToDBInt(bu.OrgId)));
            list.Add(new BatchCommandData<BEBu>("UpdateTime", DbType.DateTime, null, bu => TableGateway.ToDBDateTime(bu.UpdateTime)));
            list.Add(new BatchCommandData<BEBu>("TaxCategory", DbType.Int16, null, bu => (short)bu.TaxCategory));
            // Only entities whose Id is 0 are counted. That many ids are requested from the
            // generator, and the id it returns is passed to the command. Unlike Insert, UpdateTime
            // is not set here, so each entity's own value is stored.
            int num2 = beInsertList.Count<BEBu>(target => target.Id == 0);
            int id = new DAIdGenerator().New("Bu", num2);
            // Rows are sent 10 per block. Each row's "Id = n" string is collected in
            // command.Criterias, which is then written to the sync log in one call.
            BatchInsertCommand<BEBu> command = new BatchInsertCommand<BEBu>("Bu", 10, list, bu => string.Format("Id = {0}", bu.Id), id);
            num = command.Execute(beInsertList);
            insertedCount = num;
            if (insertedCount > 0)
            {
                new LocalDatabase().WriteSyncLog("Bu", SyncCommandType.Insert, command.Criterias);
            }
            return beInsertList;
        }

        [MethodException(ExceptionVerbType.Update), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBu> BatchUpdateOrgId(List<BEBu> beUpdateList)
        {
            if ((beUpdateList == null) || (beUpdateList.Count == 0))
            {
                return new List<BEBu>();
            }
            // middle lists the SET columns and bottom lists the key columns that pick each row to
            // update.
            List<BatchCommandData<BEBu>> middle = new List<BatchCommandData<BEBu>>();
            middle.Add(new BatchCommandData<BEBu>("OrgId", DbType.Int32, null, bu => TableGateway.ToDBInt(bu.OrgId)));
            middle.Add(new BatchCommandData<BEBu>("UpdateTime", DbType.DateTime, null, bu => TableGateway.ToDBDateTime(bu.UpdateTime)));
            Func<BEBu, string> syncCriteria = bu => string.Format("Id = {0}", bu.Id);
            List<BatchCommandData<BEBu>> bottom = new List<BatchCommandData<BEBu>>();
            bottom.Add(new BatchCommandData<BEBu>("Id", DbType.Int32, null, bu => bu.Id));
            BatchUpdateCommand<BEBu> command = new BatchUpdateCommand<BEBu>("Bu", 10, middle, syncCriteria, bottom);
            if (command.Execute(beUpdateList) > 0)
            {
                new LocalDatabase().WriteSyncLog("Bu", SyncCommandType.Update, command.Criterias);
            }
            return beUpdateList;
        }

        /// <summary>
        /// Reads columns by position: Id, MgrId, Code, ExtendedCode, Name, Kana, Deletable, OrgId,
        /// UpdateTime, TaxCategory. The gateway's select phrase must return them in exactly this
        /// order. Any nonzero Deletable becomes true.
        /// </summary>
        protected static BEBu CreateFromReader(IDataReader reader)
        {
            BEBu bu = new BEBu();
            int ordinal = 0;
            bu.Id = reader.GetInt32(ordinal++);
            bu.MgrId = reader.GetInt32(ordinal++);
            bu.Code = TableGateway.FromDBString(reader, ordinal++);
            bu.ExtendedCode = TableGateway.FromDBString(reader, ordinal++);
            bu.Name = TableGateway.FromDBString(reader, ordinal++);
            bu.Kana = TableGateway.FromDBString(reader, ordinal++);
            bu.Deletable = reader.GetInt16(ordinal++) != 0;
            bu.OrgId = TableGateway.FromDBInt(reader, ordinal++);
            bu.UpdateTime = TableGateway.FromDBDateTime(reader, ordinal++);
            // A row written before the column existed keeps the entity's default.
            if (!reader.IsDBNull(ordinal))
            {
                bu.TaxCategory = (TaxCategory)reader.GetInt16(ordinal);
            }
            ordinal++;
            return bu;
        }

        [MethodException(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBu> Select(BEBuCondition beCondition)
        {
            // Same as Select with withUpdlock false, so no lock hint is added.
            return this.Select(beCondition, false);
        }

        [MethodException(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEBuCondition beCondition)
        {
            // Uses the same WHERE terms and cache switch as SelectCore but without ORDER BY or
            // locks. It casts the scalar result directly to int.
            BuGateway gateway = new BuGateway();
            StringBuilder builder = new StringBuilder();
            WhereQueryBuilder query = new WhereQueryBuilder(builder);
            if ((beCondition != null) && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }
            builder.Append(gateway.SelectCountPhrase);
            if (beCondition != null)
            {
                AppendWherePhrase(query, beCondition);
            }
            return (int) gateway.ExecuteScalar(builder, query.Parameters);
        }

        [MethodException(ExceptionVerbType.Update), TransactionSupport(TransactionMode.Required)]
        public virtual BEBu Update(BEBu beUpdate, out int updatedCount)
        {
            BuGateway gateway = new BuGateway {
                SyncType = new DataSyncType?(DataSyncType.Batch)
            };
            beUpdate.UpdateTime = DateTime.Now;
            updatedCount = gateway.Update(beUpdate.Id, beUpdate.MgrId, beUpdate.Code, beUpdate.ExtendedCode, beUpdate.Name, TableGateway.ToDBString(beUpdate.Kana), beUpdate.Deletable ? ((short) 1) : ((short) 0), TableGateway.ToDBInt(beUpdate.OrgId), TableGateway.ToDBDateTime(beUpdate.UpdateTime), (short)beUpdate.TaxCategory);
            return beUpdate;
        }

        [MethodException(ExceptionVerbType.SyncCache), TransactionSupport(TransactionMode.NotSupported)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            return new LocalDatabase().Synchronize(DataSyncType.Batch, BuGateway.TableName, subTableNames);
        }
    }
}
