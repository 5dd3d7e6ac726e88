/*
 * Reads and writes rows of the Progress table, where each row is identified by its ProgressType.
 * Writes use either SQL built in a StringBuilder with WhereQueryBuilder or calls to
 * ProgressGateway. Update, UpdateDetails and Insert first set the entity's UpdateTime to the
 * current local time and then store that same value, so the returned entity matches the row.
 * Select starts from the gateway's select phrase, can add lock hints, appends the condition
 * filters and maps each row with CreateFromReader. Exception, logging, session and transaction
 * handling are declared through the attributes on the class and its methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BusinessComponent;
using TORMETO.BusinessEntity;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 進捗状況のDAです。
    /// </summary>
    [ExceptionContextAttribute(DAProgress.Info, DAProgress.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContextAttribute()]
    [SessionContextAttribute(SessionMode.FullAuto)]
    internal class DAProgress : ContextBoundObject
    {
        /// <summary>
        /// These are constants because ExceptionContextAttribute on the class takes them as
        /// attribute arguments, which must be compile-time values.
        /// </summary>
        internal const string Info = "進捗状況";
        internal const string ErrCode = "DAPRG";

        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEProgress> Select(BEProgressCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int SelectCount(BEProgressCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        #region Deleteメソッド

        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(ProgressType type)
        {
            throw new NotImplementedException("使っていません。");
        }

        #endregion

        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateStatus(ProgressType type)
        {
            StringBuilder sql = new StringBuilder();
            // The builder wraps the same StringBuilder, so the SET clause must be appended before
            // any WHERE condition. Its Parameters collection holds the SET parameters as well, and
            // one array carries them all to ExecuteCommand.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);

            sql.AppendFormat("UPDATE {0} SET Status = @Status, UpdateTime = @UpdateTime", "Progress");

            // The new status is fixed to ProgressStatus.Cancel whatever the rows held before, so
            // this method can only cancel.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, ProgressStatus.Cancel));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            // Added last so that the Type filter follows the SET clause. The method returns
            // ExecuteCommand's result for this statement.
            whereQuery.Append("Type", type);

            return new Database().ExecuteCommand(sql.ToString(), whereQuery.GetParameterArray());
        }

        #region Updateメソッド

        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BEProgress Update(BEProgress beUpdate, out int updatedCount)
        {
            StringBuilder sql = new StringBuilder();
            // The time is set on the entity first and the same value is stored in the row.
            beUpdate.UpdateTime = DateTime.Now;

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);

            // Type is set to the same value it is filtered on, so a row's type never changes here.
            // Status is not in the SET list and keeps its stored value.
            sql.AppendFormat("UPDATE {0} SET Type = @Type, Details = @Details, Percentage = @Percentage, UpdateTime = @UpdateTime", "Progress");

            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, beUpdate.Type));
            // Details is sent as a string parameter declared with size 256.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Details", DbType.String, 256, TableGateway.ToDBString(beUpdate.Details)));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Percentage", DbType.Int32, beUpdate.Percentage));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(beUpdate.UpdateTime)));

            // If no row has this type, updatedCount comes back from ExecuteCommand and the entity
            // is still returned with its new UpdateTime.
            whereQuery.Append("Type", beUpdate.Type);

            updatedCount = new Database().ExecuteCommand(sql.ToString(), whereQuery.GetParameterArray());

            return beUpdate;
        }

        //▼▼▼2016/11 下書き会計連携対応
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BEProgress UpdateDetails(BEProgress beUpdate, out int updatedCount)
        {
            StringBuilder sql = new StringBuilder();
            // As in Update, this time is also used as the parameter value.
            beUpdate.UpdateTime = DateTime.Now;

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);

            // Only Details and UpdateTime are written, so Type, Percentage and Status keep their
            // stored values.
            sql.AppendFormat("UPDATE {0} SET Details = @Details, UpdateTime = @UpdateTime", "Progress");

            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Details", DbType.String, 256, TableGateway.ToDBString(beUpdate.Details)));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(beUpdate.UpdateTime)));

            whereQuery.Append("Type", beUpdate.Type);

            updatedCount = new Database().ExecuteCommand(sql.ToString(), whereQuery.GetParameterArray());

            return beUpdate;
        }
        //▲▲▲2016/11

        #endregion

        #region その他のメソッド

        protected static BEProgress CreateFromReader(IDataReader reader)
        {
            // Columns are read by position in the order Type, Details, Percentage, Status,
            // UpdateTime, so this order must match ProgressGateway.SelectPhrase.
            BEProgress info = new BEProgress();
            int columnIndex = 0;

            // Type and Status are read as Int16 and cast to their enums, matching the Int16 casts
            // used by Insert.
            info.Type = (ProgressType)reader.GetInt16(columnIndex++);
            info.Details = TableGateway.FromDBString(reader, columnIndex++);
            info.Percentage = reader.GetInt32(columnIndex++);
            info.Status = (ProgressStatus)reader.GetInt16(columnIndex++);
            info.UpdateTime = TableGateway.FromDBDateTime(reader, columnIndex++);

            return info;
        }

        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEProgressCondition beCondition)
        {
            // A null condition adds no filter, so the query covers every row.
            if (beCondition == null)
            {
                return;
            }

            // Each call passes an operator, a single value and a collection, so Type and
            // UpdateTime can be filtered in the same query.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.TypeOperator, "Type", beCondition.Type, beCondition.TypeCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, beCondition.UpdateTimeCollection);
        }

        #endregion

        //▼▼▼2016/11 下書き会計連携対応
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEProgress> Select(BEProgressCondition beCondition, Boolean withUpdlock)
        {
            List<BEProgress> list = new List<BEProgress>();

            ProgressGateway gateway = new ProgressGateway();
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);

            sql.Append(gateway.SelectPhrase);

            // The SQL Server hint is placed right after the select phrase, before the WHERE
            // clause. The PostgreSQL hint below is appended after the WHERE clause. Both are
            // requested whenever withUpdlock is true.
            if (withUpdlock)
            {
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }
            if (withUpdlock)
            {
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // The reader is disposed by the using block once every row has been mapped. Rows are
            // added in the order the database returns them.
            using (IDataReader reader = gateway.ExecuteReader(sql, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    list.Add(CreateFromReader(reader));
                }
            }
            return list;
        }

        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BEProgress Insert(BEProgress beInsert)
        {
            ProgressGateway gateway = new ProgressGateway();
            // Set on the entity before the insert, so the returned object carries the stored
            // timestamp.
            beInsert.UpdateTime = DateTime.Now;
            // Type and Status are cast to Int16 to match how CreateFromReader reads them back.
            gateway.Insert(
                (Int16)beInsert.Type,
                TableGateway.ToDBString(beInsert.Details),
                beInsert.Percentage,
                (Int16)beInsert.Status,
                TableGateway.ToDBDateTime(beInsert.UpdateTime)
            );

            return beInsert;
        }

        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(BEProgress beDelete)
        {
            ProgressGateway gateway = new ProgressGateway();

            // Only the Type of the entity is used to pick rows, and the gateway's result is
            // returned unchanged.
            return gateway.Delete(beDelete.Type);
        }

        //▲▲▲2016/11
    }
}
