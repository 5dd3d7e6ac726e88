/*
 * Reads and writes rows of the FinancingItem table, turning BEFinancingItem entities into gateway
 * calls, batch commands or hand-built SQL, and reading rows back into entities. Insert, Update and
 * ChangeCode set UpdateTime to the local clock before writing, while the batch methods write
 * whatever UpdateTime each entity already holds. Insert and BatchInsert take new ids from
 * DAIdGenerator for entities whose Id is 0. Select builds the SELECT phrase, optional lock hints,
 * a parameterized WHERE and an ORDER BY, then turns each row into an entity with CreateFromReader.
 * GetFundTradeKmk reads only Kmk ids linked to fund-trade items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    [ExceptionContext("資金繰計算項目", "DAFNI", ServerLayerType.DataAccess)]
    [SessionContext(SessionMode.FullAuto)]
    [LoggingContext]
    class DAFinancingItem : ContextBoundObject
    {
        /// <summary>
        /// Block size passed to BatchUpdateCommand in BatchUpdateOrgId.
        /// </summary>
        private const int BatchUpdateOrgIdBlockCount = 10;

        /// <summary>
        /// Block size passed to BatchInsertCommand in BatchInsert.
        /// </summary>
        private const int BatchInsertBlockCount = 10;

        /// <summary>
        /// Info and ErrCode repeat the two strings given to the ExceptionContext attribute on the
        /// class.
        /// </summary>
        internal new const string Info = "資金繰計算項目";

        internal const string ErrCode = "DAFNI";

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteAllDeletable()
        {
            // Passes the call straight to the gateway and returns the count the gateway reports.
            var gateway = new FinancingItemGateway();
            return gateway.DeleteAllDeletable();
        }

        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Insert)]
        public virtual BEFinancingItem Insert(BEFinancingItem beInsert)
        {
            var gateway = new FinancingItemGateway();

            // An Id of 0 means no id has been assigned yet, so a new one is drawn. A nonzero Id
            // from the caller is kept as it is.
            if (beInsert.Id == 0)
            {
                beInsert.Id = new DAIdGenerator().New("FinancingItem");
            }

            // Any UpdateTime the caller set is overwritten, so the returned entity holds the
            // timestamp that was stored.
            beInsert.UpdateTime = DateTime.Now;

            // The enums are cast through Int32 to Int16 to fit the smallint parameters, and
            // Deletable is stored as 1 or 0. OrgId and UpdateTime go through the TableGateway
            // converters.
            gateway.Insert(beInsert.Id, beInsert.Code, beInsert.Name, (Int16)(Int32)beInsert.AttributeType, (Int16)(Int32)beInsert.UniqueItemType, (Int16)(beInsert.Deletable ? 1 : 0), TableGateway.ToDBInt(beInsert.OrgId), TableGateway.ToDBDateTime(beInsert.UpdateTime));
            return beInsert;
        }

        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Insert)]
        public virtual List<BEFinancingItem> BatchInsert(List<BEFinancingItem> beInsertList)
        {
            // A null or empty list returns a new empty list rather than the input, and no ids are
            // requested.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BEFinancingItem>();
            }

            // Each descriptor gives a column name, its DbType, a size (4 for Code, 40 for Name,
            // null otherwise) and a selector that reads the value from an entity. Unlike Insert,
            // UpdateTime is not restamped here.
            var dataList = new List<BatchCommandData<BEFinancingItem>>
            {
                new BatchCommandData<BEFinancingItem>("Id", DbType.Int32, null, item => item.Id),
                new BatchCommandData<BEFinancingItem>("Code", DbType.StringFixedLength, 4, item => item.Code),
                new BatchCommandData<BEFinancingItem>("Name", DbType.StringFixedLength, 40, item => item.Name),
                new BatchCommandData<BEFinancingItem>("AttributeType", DbType.Int16, null, item => item.AttributeType),
                new BatchCommandData<BEFinancingItem>("UniqueItemType", DbType.Int16, null, item => item.UniqueItemType),
                new BatchCommandData<BEFinancingItem>("Deletable", DbType.Int16, null, item => item.Deletable ? (Int16)1 : (Int16)0),
                new BatchCommandData<BEFinancingItem>("OrgId", DbType.Int32, null, item => TableGateway.ToDBInt(item.OrgId)),
                new BatchCommandData<BEFinancingItem>("UpdateTime", DbType.DateTime, null, item => TableGateway.ToDBDateTime(item.UpdateTime))
            };

            // Ids are requested only for entities that lack one. For example, 5 entities of which
            // 2 already carry ids lead to a request for 3.
            var needIdCount = beInsertList.Count(target => target.Id == 0);
            var generatedId = new DAIdGenerator().New("FinancingItem", needIdCount);
            var batchCommand = new BatchInsertCommand<BEFinancingItem>("FinancingItem", BatchInsertBlockCount, dataList, null, generatedId);
            batchCommand.Execute(beInsertList);

            // Returns the same list instance the caller passed in.
            return beInsertList;
        }

        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Update)]
        public virtual List<BEFinancingItem> BatchUpdateOrgId(List<BEFinancingItem> beUpdateList)
        {
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                return new List<BEFinancingItem>();
            }

            // Only OrgId and UpdateTime are written, both taken from each entity as it stands.
            // Code, Name and the type columns are left untouched.
            var dataList = new List<BatchCommandData<BEFinancingItem>>
            {
                new BatchCommandData<BEFinancingItem>("OrgId", DbType.Int32, null, item => TableGateway.ToDBInt(item.OrgId)),
                new BatchCommandData<BEFinancingItem>("UpdateTime", DbType.DateTime, null, item => TableGateway.ToDBDateTime(item.UpdateTime))
            };

            // Rows are matched on Id alone.
            var keyList = new List<BatchCommandData<BEFinancingItem>>
            {
                new BatchCommandData<BEFinancingItem>("Id", DbType.Int32, null, item => item.Id)
            };

            var batchCommand = new BatchUpdateCommand<BEFinancingItem>("FinancingItem", BatchUpdateOrgIdBlockCount, dataList, null, keyList);
            batchCommand.Execute(beUpdateList);
            return beUpdateList;
        }
        /// <summary>
        /// Reads only the first column, the Kmk Id selected by GetFundTradeKmk.
        /// </summary>
        protected static int CreateFromReaderFundTradeKmk(IDataReader reader)
        {
            int i = 0;
            return reader.GetInt32(i++);
        }

        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public List<int> GetFundTradeKmk()
        {
            var kmkIdList = new List<int>();
            var gateway = new FinancingItemGateway();
            var sql = new System.Text.StringBuilder();

            // Selects Kmk rows whose DrFinancingId points to an item with UniqueItemType
            // FundTrade. The enum is formatted into the SQL as a short literal, so no parameters
            // are bound.
            sql.Append("SELECT Kmk.Id as KMKID ");
            sql.Append("FROM Kmk ");
            sql.Append("WHERE ");
            // 資金繰計算科目
            sql.Append(string.Format("Kmk.DrFinancingId in (SELECT Id FROM FinancingItem WHERE UniqueItemType = {0}) ", (short)FnUniqueItemType.FundTrade));

            // There is no ORDER BY, so the ids come back in whatever order the database returns
            // them.
            using (var reader = gateway.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    kmkIdList.Add(CreateFromReaderFundTradeKmk(reader));
                }
            }

            return kmkIdList;
        }

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEFinancingItemCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            throw new NotImplementedException("使っていません。");
        }
        /// <summary>
        /// Columns are read by position in the order Id, Code, Name, AttributeType, UniqueItemType,
        /// Deletable, OrgId, UpdateTime, so this must match the column order of
        /// gateway.SelectPhrase.
        /// </summary>
        protected static BEFinancingItem CreateFromReader(IDataReader reader)
        {
            var beFinancingItem = new BEFinancingItem();

            int i = 0;
            beFinancingItem.Id = reader.GetInt32(i++);
            beFinancingItem.Code = TableGateway.FromDBString(reader, i++);
            beFinancingItem.Name = TableGateway.FromDBString(reader, i++);
            beFinancingItem.AttributeType = (FnAttributeType)reader.GetInt16(i++);
            beFinancingItem.UniqueItemType = (FnUniqueItemType)reader.GetInt16(i++);
            // Any nonzero value counts as deletable, not only 1.
            beFinancingItem.Deletable = reader.GetInt16(i++) == 0 ? false : true;
            beFinancingItem.OrgId = TableGateway.FromDBInt(reader, i++);
            beFinancingItem.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

            return beFinancingItem;
        }
        /// <summary>
        /// Adds filters only for Id, Code (length 4), AttributeType and UpdateTime. Other condition
        /// fields, such as the name or the unique item type, are not filtered here.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEFinancingItemCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }

            whereQuery.Append<int>(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            whereQuery.AppendString(beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 4);
            whereQuery.Append<FnAttributeType>(beCondition.AttributeTypeOperator, "AttributeType", beCondition.AttributeType, beCondition.AttributeTypeCollection);
            whereQuery.Append<DateTime>(beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, beCondition.UpdateTimeCollection);
        }

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEFinancingItem> Select(BEFinancingItemCondition beCondition, bool withUpdlock)
        {
            List<BEFinancingItem> result = new List<BEFinancingItem>();
            FinancingItemGateway gateway = new FinancingItemGateway();
            StringBuilder sqlQuery = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sqlQuery);

            sqlQuery.Append(gateway.SelectPhrase);
            // Lock hints are added at two positions: the SQL Server hint right after the select
            // phrase and before WHERE, and the PostgreSQL hint at the very end after ORDER BY,
            // where each dialect expects it.
            if (withUpdlock)
            {
                sqlQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
                AppendWherePhrase(whereQuery, beCondition);

            List<string> orderByList = new List<string>();
            // A null condition defaults to ordering by AttributeType. Any OrderByType the switch
            // does not handle leaves orderByList empty, so no ORDER BY is emitted.
            BEFinancingItemCondition.OrderByType orderBy = beCondition != null ? beCondition.OrderBy : BEFinancingItemCondition.OrderByType.AttributeType;

            switch (orderBy)
            {
                case BEFinancingItemCondition.OrderByType.AttributeType:
                    orderByList.AddRange(new string[] { "AttributeType", "Code" });
                    break;
            }

            if (orderByList.Count > 0)
            {
                // The single direction flag applies to both columns. With a null condition it
                // defaults to ascending, giving an ORDER BY on AttributeType then Code, each
                // formatted by GetOrderbyColumn.
                bool asc = beCondition != null ? beCondition.OrderByDirection : true;
                StringBuilder orderBySql = new StringBuilder();
                orderBySql.Append(" ORDER BY ");
                orderBySql.Append(string.Join(", ", orderByList.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));
                sqlQuery.Append(orderBySql.ToString());
            }

            if (withUpdlock)
            {
                sqlQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // whereQuery.Parameters holds the values bound while AppendWherePhrase built the WHERE
            // clause.
            using (IDataReader reader = gateway.ExecuteReader(sqlQuery, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }
            return result;
        }

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEFinancingItem> Select(BEFinancingItemCondition beCondition)
        {
            // Same query without any lock hint.
            return Select(beCondition, false);
        }

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEFinancingItem beDelete)
        {
            FinancingItemGateway gateway = new FinancingItemGateway();
            // Only the Id of the entity is used. The return value is the gateway's count.
            return gateway.Delete(beDelete.Id);
        }

        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEFinancingItem Update(BEFinancingItem beUpdate, out int updatedCount)
        {
            FinancingItemGateway gateway = new FinancingItemGateway();
            // Every column is overwritten from the entity. updatedCount receives the gateway's
            // return value, and the entity is returned with its new UpdateTime.
            beUpdate.UpdateTime = DateTime.Now;
            updatedCount = gateway.Update(beUpdate.Id, beUpdate.Code, beUpdate.Name, (Int16)(Int32)beUpdate.AttributeType, (Int16)(Int32)beUpdate.UniqueItemType, (Int16)(beUpdate.Deletable ? 1 : 0), TableGateway.ToDBInt(beUpdate.OrgId), TableGateway.ToDBDateTime(beUpdate.UpdateTime));
            return beUpdate;
        }

        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.RequiresNew)]
        public virtual BEFinancingItem ChangeCode(BEFinancingItem beChangeCode, out int updatedCount)
        {
            // Unlike the other methods, this one is marked RequiresNew instead of Required.
            StringBuilder sql = new StringBuilder();
            beChangeCode.UpdateTime = DateTime.Now;
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);
            // The SET clause must already be in sql before whereQuery.Append adds the Id
            // condition, because the builder appends WHERE to the same StringBuilder.
            sql.AppendFormat("UPDATE {0} SET Code = @Code, UpdateTime = @UpdateTime", "FinancingItem");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, beChangeCode.Code));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));
            whereQuery.Append<int>("Id", beChangeCode.Id);

            FinancingItemGateway gateway = new FinancingItemGateway();
            // The parameter list holds @Code, @UpdateTime and the Id parameter added by
            // whereQuery. updatedCount receives the gateway's return value.
            updatedCount = gateway.ExecuteCommand(sql, new List<IDbDataParameter>(whereQuery.GetParameterArray()));

            return beChangeCode;
        }
    }
}
