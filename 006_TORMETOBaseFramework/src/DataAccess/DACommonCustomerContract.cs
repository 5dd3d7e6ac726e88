/*
 * Reads and writes maintenance-contract rows through Common_App_CustomerContractGateway, moving
 * data between rows and BECommonCustomerContract objects. Select adds to the gateway's select
 * phrase an optional lock hint, WHERE conditions taken from a condition object, and a fixed ORDER
 * BY, then maps each row to an entity by column position. Insert and Update stamp timestamps on
 * the passed entity before handing its fields to the gateway. Delete passes only three identifying
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Util;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// ライセンス保守データアクセスクラス。
    /// </summary>
    [ExceptionContext("保守契約", "DACUS000900", ServerLayerType.DataAccess)]
    [LoggingContext()]
    [SessionContext(SessionMode.FullAuto)]
    internal class DACommonCustomerContract : ContextBoundObject
    {
        #region メタ情報

        /// <summary>
        /// These constants name the subject, code prefix, table and primary key; the DACUS prefix
        /// also appears in the ExceptionContext attribute.
        /// </summary>
        internal const string Subject = "保守契約";
        internal const string Code = @"DACUS";
        internal const string TableName = @"Common_App_CustomerContract";
        internal const string PrimaryKeyName = @"PK_Common_App_CustomerContract";

        #endregion

        #region 選択関連

        /// <summary >
        /// 条件指定での選択
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BECommonCustomerContract> Select(BECommonCustomerContractCondition beCondition, bool withUpdlock)
        {
            List<BECommonCustomerContract> beList = new List<BECommonCustomerContract>();

            var gw = new Common_App_CustomerContractGateway();

            StringBuilder sql = new StringBuilder();
            // whereQuery is built over the same StringBuilder as sql, so AppendWherePhrase must
            // run after the select phrase and any lock hint, and before the ORDER BY is appended.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);

            // 基本SQL
            sql.Append(gw.SelectPhrase);
            if (withUpdlock)
            {
                // When withUpdlock is true, both lock helpers are called: the SQL Server hint goes
                // right after the select phrase, and the PostgreSQL hint goes at the very end.
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // 検索条件
            AppendWherePhrase(whereQuery, beCondition);

            // 並び順
            sql.Append(" ORDER BY AppId, Alias, Module");
            if (withUpdlock)
            {
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The using block disposes the reader even if mapping a row throws.
            using (var reader = gw.ExecuteReader(sql, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    BECommonCustomerContract be = CreateFromReader(reader);
                    beList.Add(be);
                }
            }

            return beList;
        }

        /// <summary>
        /// WHERE句の追加
        /// </summary>
        protected void AppendWherePhrase(WhereQueryBuilder whereQuery, BECommonCustomerContractCondition beCondition)
        {
            // With a null condition no WHERE conditions are added, so the query selects every row.
            if (beCondition == null)
            {
                return;
            }

            // The last argument is the maximum length for each string column: 10 for AppId and 16
            // each for Alias and Module.
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.AppIdOperator, "AppId", beCondition.AppId, beCondition.AppIdCollection, 10);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.AliasOperator, "Alias", beCondition.Alias, beCondition.AliasCollection, 16);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.ModuleOperator, "Module", beCondition.Module, beCondition.ModuleCollection, 16);
            whereQuery.Append("Status", beCondition.Status);
        }

        /// <summary>
        /// Readerからオブジェクトを生成
        /// </summary>
        protected BECommonCustomerContract CreateFromReader(IDataReader reader)
        {
            BECommonCustomerContract be = new BECommonCustomerContract();
            
            // Columns are read by position from 0, so the select phrase's column order must match
            // this sequence; for example, index 5 is Status, read as Int16 and cast to
            // CustomerContractStatus.
            int i = 0;
            be.AppId = reader.FromDBString(i++);
            be.Alias = reader.FromDBString(i++);
            be.Module = reader.FromDBString(i++);
            be.ProductNo = reader.FromDBString(i++);
            be.LicenseKey = reader.FromDBString(i++);
            be.Status = (CustomerContractStatus)reader.GetInt16(i++);
            be.Mode = (CustomerLicenseMode)reader.GetInt16(i++);
            be.LastCheckTime = reader.GetDateTime(i++);
            be.SerialNo = reader.FromDBString(i++);
            be.Tel = reader.FromDBString(i++);
            be.Contract = reader.FromDBString(i++);
            be.CreateTime = reader.GetDateTime(i++);
            be.UpdateTime = reader.GetDateTime(i++);

            return be;
        }

        #endregion

        #region 挿入、更新、削除

        /// <summary>
        /// 挿入
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Insert(BECommonCustomerContract beInsert)
        {
            Common_App_CustomerContractGateway gw = new Common_App_CustomerContractGateway();

            // A single DateTime.Now is used so that CreateTime and UpdateTime come out equal; both
            // are written onto the caller's object.
            var now = DateTime.Now;
            beInsert.CreateTime = now;
            beInsert.UpdateTime = now;

            // Status and Mode are cast to short for the gateway, and only SerialNo, Tel and
            // Contract go through ToDBString.
            return gw.Insert(
                beInsert.AppId, beInsert.Alias, beInsert.Module, beInsert.ProductNo, 
                beInsert.LicenseKey, (short)beInsert.Status, (short)beInsert.Mode, 
                beInsert.LastCheckTime,
                beInsert.SerialNo.ToDBString(), beInsert.Tel.ToDBString(), beInsert.Contract.ToDBString(), 
                beInsert.CreateTime, beInsert.UpdateTime);
        }

        /// <summary>
        /// 更新
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Update(BECommonCustomerContract beUpdate)
        {
            Common_App_CustomerContractGateway gw = new Common_App_CustomerContractGateway();

            // Only UpdateTime is refreshed; CreateTime is passed back unchanged from the caller's
            // entity.
            beUpdate.UpdateTime = DateTime.Now;

            return gw.Update(
                beUpdate.AppId, beUpdate.Alias, beUpdate.Module, beUpdate.ProductNo, 
                beUpdate.LicenseKey, (short)beUpdate.Status, (short)beUpdate.Mode, 
                beUpdate.LastCheckTime,
                beUpdate.SerialNo.ToDBString(), beUpdate.Tel.ToDBString(), beUpdate.Contract.ToDBString(), 
                beUpdate.CreateTime, beUpdate.UpdateTime);
        }

        /// <summary >
        /// 削除
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BECommonCustomerContract beDelete)
        {
            Common_App_CustomerContractGateway gw = new Common_App_CustomerContractGateway();
            // The row is identified by AppId, Alias and Module only; every other field of beDelete
            // is ignored.
            return gw.Delete(beDelete.AppId, beDelete.Alias, beDelete.Module);
        }

        #endregion
    }
}
