/*
 * Reads and writes fee class records through FeeClassGateway. Select builds its SQL in this order:
 * the gateway's select phrase, an optional SQL Server lock hint, the WHERE conditions built from
 * the condition object, an optional ORDER BY and an optional PostgreSQL lock hint. It then maps
 * each row with CreateFromReader. Insert draws a new Id from DAIdGenerator and stamps UpdateTime,
 * Update restamps UpdateTime before writing, and Delete removes by Id. Insert and Update return
 * the same object they were given, now carrying those values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DB.Approot;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.DataAccess
{
    // 手数料区分
    [ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext()]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAFeeClass : ContextBoundObject
    {
        /// <summary>
        /// Passed with ErrCode to the class's ExceptionContext attribute.
        /// </summary>
        internal const String Info = "手数料区分";
        internal const string ErrCode = "DAFCL";
        
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(BEFeeClassCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(int id)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// Reads columns by position, so the gateway's select phrase must list Id, Name, the two
        /// ranges, the three money values and UpdateTime in this order. Only Name and UpdateTime go
        /// through TableGateway converters; the other columns are read directly from the reader and
        /// presume non-null values.
        /// </summary>
        protected static BEFeeClass CreateFromReader(IDataReader reader)
        {
            BEFeeClass beFeeClass = new BEFeeClass();

            int index = 0;

            beFeeClass.Id = reader.GetInt32(index++);
            beFeeClass.Name = TableGateway.FromDBString(reader, index++);
            beFeeClass.FeeRange1 = reader.GetDecimal(index++);
            beFeeClass.FeeRange2 = reader.GetDecimal(index++);
            beFeeClass.FeeMoney1 = reader.GetDecimal(index++);
            beFeeClass.FeeMoney2 = reader.GetDecimal(index++);
            beFeeClass.FeeMoney3 = reader.GetDecimal(index++);
            beFeeClass.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

            return beFeeClass;
        }

        /// <summary>
        /// A null condition adds no filter. Otherwise the helpers add the Id and Name conditions
        /// from each operator, single value and collection, with 20 passed for Name as given.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEFeeClassCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }

            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 20);
        }

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEFeeClass> Select(BEFeeClassCondition beCondition, bool withUpdlock)
        {
            List<BEFeeClass> list = new List<BEFeeClass>();
            FeeClassGateway feeClassGateway = new FeeClassGateway();
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(feeClassGateway.SelectPhrase);
            if (withUpdlock)
            {
                // The SQL Server hint goes right after the select phrase, where a table hint sits,
                // ahead of WHERE and ORDER BY.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            List<string> orderbyList = new List<string>();
            // Without a condition the result is ordered by Name. With one, only OrderByType.Name
            // produces an ORDER BY; any other value leaves the list empty, so no ORDER BY clause
            // is appended.
            if ((beCondition == null ? BEFeeClassCondition.OrderByType.Name : beCondition.OrderBy) == BEFeeClassCondition.OrderByType.Name)
            {
                orderbyList.AddRange(new string[] { "Name" });
            }

            if (orderbyList.Count > 0)
            {
                // OrderByDirection is passed to GetOrderbyColumn as the ascending flag; ascending
                // is used when there is no condition.
                bool asc = beCondition == null ? true : beCondition.OrderByDirection;

                StringBuilder orderby = new StringBuilder();
                orderby.Append(" ORDER BY ");
                orderby.Append(String.Join(", ", orderbyList.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));

                query.Append(orderby.ToString());
            }
            if (withUpdlock)
            {
                // This hint is appended last because PostgreSQL's row-lock clause comes after
                // ORDER BY.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = feeClassGateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    list.Add(CreateFromReader(reader));
                }
            }
            return list;
        }

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEFeeClass> Select(BEFeeClassCondition beCondition)
        {
            // Plain read with no lock hint.
            return this.Select(beCondition, false);
        }

        // 登録
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEFeeClass Insert(BEFeeClass beInsert)
        {
            FeeClassGateway feeClassGateway = new FeeClassGateway();
            DAIdGenerator dAIdGenerator = new DAIdGenerator();

            // The Id comes from DAIdGenerator keyed by "FeeClass", and UpdateTime is local time;
            // both are written back onto the caller's object.
            beInsert.Id = dAIdGenerator.New("FeeClass");
            beInsert.UpdateTime = DateTime.Now;

            feeClassGateway.Insert(beInsert.Id, beInsert.Name, beInsert.FeeRange1, beInsert.FeeRange2, beInsert.FeeMoney1, beInsert.FeeMoney2, beInsert.FeeMoney3, TableGateway.ToDBDateTime(beInsert.UpdateTime));

            return beInsert;
        }

        // 削除
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BEFeeClass beDelete)
        {
            FeeClassGateway feeClassGateway = new FeeClassGateway();

            // Only the entity's Id is used, and the return value is whatever count the gateway
            // reports.
            return feeClassGateway.Delete(beDelete.Id);
        }

        // 更新
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEFeeClass Update(BEFeeClass beUpdate, out int updatedCount)
        {
            FeeClassGateway feeClassGateway = new FeeClassGateway();

            beUpdate.UpdateTime = DateTime.Now;

            // 更新処理
            updatedCount = feeClassGateway.Update(beUpdate.Id, beUpdate.Name, beUpdate.FeeRange1, beUpdate.FeeRange2, beUpdate.FeeMoney1, beUpdate.FeeMoney2, beUpdate.FeeMoney3, TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }
    }
}
