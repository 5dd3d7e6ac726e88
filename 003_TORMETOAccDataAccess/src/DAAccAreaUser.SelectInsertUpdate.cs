/*
 * Maps area-user rows between the database and BEAccAreaUser entities and runs the single-row
 * select, insert and update for them. Select assembles one SQL string in a StringBuilder in this
 * order: select phrase, SQL Server lock hint, WHERE text and parameters from WhereQueryBuilder,
 * ORDER BY, then PostgreSQL lock hint. It then reads each row through CreateFromReader. Insert and
 * Update flatten the entity into the gateway's positional arguments, turning booleans into 1/0
 * smallints and dates into ints. They are the inverse of CreateFromReader.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using TORMETO.ApplicationIntegration;
using TORMETO.Configuration;
using TORMETO.TypeLibrary;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseCommon;
using TORMETO.ADO;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    internal partial class DAAccAreaUser : ContextBoundObject
    {

        #region Private Methods
        /// <summary>
        /// IDataRecordからデータを取得する
        /// </summary>
        /// <param name="reader">IDataRecord</param>
        /// <returns>取得した領域ユーザーエンティティ</returns>
        protected static BEAccAreaUser CreateFromReader(IDataReader reader)
        {
            // Columns are read strictly by position, so AccAreaUserGateway.SelectPhrase must list
            // these 14 columns in exactly this order. Adding or moving a column there shifts every
            // later read.
            int i = 0;
            BEAccAreaUser beData = new BEAccAreaUser();
            beData.Id = reader.GetInt32(i++);
            // MgrId, BuGroupId and InitMgrId go through TableGateway.FromDBInt here and through
            // ToDBInt on the write paths, so the two conversions must stay paired.
            beData.MgrId = TableGateway.FromDBInt(reader, i++);
            beData.BuGroupId = TableGateway.FromDBInt(reader, i++);
            beData.AlterRight = (AlterRight)reader.GetInt16(i++);
            beData.ApprovalRight = (ApprovalLevel)reader.GetInt16(i++);
            // Flag columns are smallints. 0 reads as false and any other value as true, so a
            // stored 2 also reads as true. The write paths store only 1 or 0.
            beData.JournalLockRight = (reader.GetInt16(i++) == 0 ? false : true);
            beData.YosanApprovalRight = (ApprovalLevel)reader.GetInt16(i++);
            beData.UkagaiApprovalRight = (reader.GetInt16(i++) == 0 ? false : true);
            beData.UkagaiOperationRight = (reader.GetInt16(i++) == 0 ? false : true);
            beData.UkagaiTransferRight = (reader.GetInt16(i++) == 0 ? false : true);
            beData.ReserveAnnounce = reader.GetInt16(i++);
            // Dates are stored as int and cast to IntDate. Insert and Update cast them back with
            // (int).
            beData.JournalRestrictionStartDate = (IntDate)reader.GetInt32(i++);
            beData.JournalRestrictionEndDate = (IntDate)reader.GetInt32(i++);
            beData.InitMgrId = TableGateway.FromDBInt(reader, i++);
            return beData;
        }

        /// <summary>
        /// 条件部を追加する
        /// </summary>
        /// <param name="whereQuery">WHERE句</param>
        /// <param name="beCondition">条件エンティティ</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEAccAreaUserCondition beCondition)
        {
            // With no condition nothing is appended, so the query has no WHERE clause and returns
            // every row.
            if (beCondition == null)
            {
                return;
            }

            // The Id filter uses IdOperator with either the single Id or IdCollection. whereQuery
            // writes the text straight into the caller's StringBuilder and gathers the parameters
            // it needs.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
        }
        #endregion Method

        #region Virtual Method
        /// <summary>
        /// 領域ユーザーをDBから取得する
        /// </summary>
        /// <returns>Selectしたデータ(領域ユーザー)</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute]
        public virtual List<BEAccAreaUser> Select(BEAccAreaUserCondition beCondition, bool withUpdlock)
        {
            List<BEAccAreaUser> list = new List<BEAccAreaUser>();
            AccAreaUserGateway aaugw = new AccAreaUserGateway();
            StringBuilder sbQuery = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

            if (beCondition != null)
            {
                // ByCache switches reading to LocalDatabase. Otherwise the gateway's default
                // reader is used.
                if (beCondition.ByCache)
                {
                    aaugw.DatabaseReader = new LocalDatabase();
                }
            }

            sbQuery.Append(aaugw.SelectPhrase);

            if (withUpdlock)
            {
                // The SQL Server hint sits right after the select phrase and before WHERE, where a
                // table hint belongs. The PostgreSQL hint is added at the very end instead.
                sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                // This must run after the select phrase and hint and before ORDER BY, because
                // whereQuery writes directly into sbQuery.
                AppendWherePhrase(whereQuery, beCondition);
            }

            List<string> orderByColumnList = new List<string>();
            // Only OrderByType.Id produces an ORDER BY. A null condition sorts by Id ascending.
            // Any other OrderBy value leaves the list empty, so no ORDER BY is written.
            if (beCondition == null || beCondition.OrderBy == BEAccAreaUserCondition.OrderByType.Id)
            {
                orderByColumnList.AddRange(new string[] { "Id" });
            }

            if (orderByColumnList.Count > 0)
            {
                bool asc = (beCondition == null ? true : beCondition.OrderByDirection);
                StringBuilder orderbyPhrase = new StringBuilder();
                orderbyPhrase.Append(" ORDER BY ");
                // byCache goes to GetOrderbyColumn so the column text can differ when reading the
                // local database.
                bool byCache = (beCondition == null ? false : beCondition.ByCache);
                orderbyPhrase.Append(string.Join(", ", orderByColumnList.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, asc, byCache)).ToArray()));
                sbQuery.Append(orderbyPhrase.ToString());
            }

            if (withUpdlock)
            {
                // The PostgreSQL lock clause comes after ORDER BY, at the end of the statement.
                sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The parameters whereQuery collected are bound here. The reader is disposed when
            // reading ends, even if a row fails to convert.
            using (IDataReader reader = aaugw.ExecuteReader(sbQuery, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    list.Add(CreateFromReader(reader));
                }
            }

            return list;
        }

        /// <summary>
        /// InsertData（領域ユーザー）
        /// </summary>
        /// <param name="beInsert">挿入する領域ユーザー</param>
        /// <returns>挿入した領域ユーザー</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        public virtual BEAccAreaUser Insert(BEAccAreaUser beInsert)
        {
            AccAreaUserGateway aaugw = new AccAreaUserGateway();
            // SyncType is set to AppFull before the write, and the same is done in Update.
            aaugw.SyncType = DataSyncType.AppFull;
            // Arguments follow the column order used in CreateFromReader. Booleans become 1/0
            // smallints, and the enums and dates are cast to their stored types.
            aaugw.Insert(beInsert.Id, TableGateway.ToDBInt(beInsert.MgrId), TableGateway.ToDBInt(beInsert.BuGroupId), (Int16)beInsert.AlterRight, (Int16)beInsert.ApprovalRight, (beInsert.JournalLockRight ? (Int16)1 : (Int16)0), (Int16)beInsert.YosanApprovalRight, (beInsert.UkagaiApprovalRight ? (Int16)1 : (Int16)0), (beInsert.UkagaiOperationRight ? (Int16)1 : (Int16)0), (beInsert.UkagaiTransferRight ? (Int16)1 : (Int16)0), beInsert.ReserveAnnounce, (int)beInsert.JournalRestrictionStartDate, (int)beInsert.JournalRestrictionEndDate, TableGateway.ToDBInt(beInsert.InitMgrId));
            // The same instance that was passed in is returned unchanged.
            return beInsert;
        }

        /// <summary>
        /// UpdateData（領域ユーザー）
        /// </summary>
        /// <param name="beUpdate">変更する領域ユーザー</param>
        /// <param name="updatedCount">変更したレコードの件数</param>
        /// <returns>変更した領域ユーザー</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        public virtual BEAccAreaUser Update(BEAccAreaUser beUpdate, out int updatedCount)
        {
            AccAreaUserGateway aaugw = new AccAreaUserGateway();
            aaugw.SyncType = DataSyncType.AppFull;
            // updatedCount is whatever the gateway's Update returns.
            updatedCount = aaugw.Update(beUpdate.Id, TableGateway.ToDBInt(beUpdate.MgrId), TableGateway.ToDBInt(beUpdate.BuGroupId), (Int16)beUpdate.AlterRight, (Int16)beUpdate.ApprovalRight, (beUpdate.JournalLockRight ? (Int16)1 : (Int16)0), (Int16)beUpdate.YosanApprovalRight, (beUpdate.UkagaiApprovalRight ? (Int16)1 : (Int16)0), (beUpdate.UkagaiOperationRight ? (Int16)1 : (Int16)0), (beUpdate.UkagaiTransferRight ? (Int16)1 : (Int16)0), beUpdate.ReserveAnnounce, (int)beUpdate.JournalRestrictionStartDate, (int)beUpdate.JournalRestrictionEndDate, TableGateway.ToDBInt(beUpdate.InitMgrId));

            return beUpdate;
        }
        #endregion Virtual Method
    }
}
