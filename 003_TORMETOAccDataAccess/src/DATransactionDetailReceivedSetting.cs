/*
 * Reads and updates the transaction-detail receive setting. Select takes the gateway's select
 * text, optionally adds row-lock hints, and maps each row to an entity holding a per-bank-account
 * logging flag and an update time. Update writes that flag as 0 or 1 together with the current
 * time. The parameterless Select is the same as Select(false).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 取引明細受入設定データアクセスクラス
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    [ExceptionContext(DATransactionDetailReceivedSetting.Info, DATransactionDetailReceivedSetting.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext()]
    internal class DATransactionDetailReceivedSetting : ContextBoundObject
    {
        /// <summary>
        /// 機能名
        /// </summary>
        internal const string Info = "取引明細受入設定";
        /// <summary>
		/// エラーコード
		/// </summary>
        internal const string ErrCode = "DATDS";

        /// <summary>
        /// Gatewayクラスから取得したRecordSetデータを機能エンティティへ変換する。
        /// </summary>
        /// <param name="reader">リーダクラスのインスタンス</param>
        /// <returns>機能エンティティ</returns>
        protected static BETransactionDetailReceivedSetting CreateFromReader(IDataReader reader)
        {
            BETransactionDetailReceivedSetting beResult = new BETransactionDetailReceivedSetting();
            Int32 index = 0;

            // Column 0 is a 16-bit integer: 0 maps to false, and any other value, such as 1 or 2,
            // maps to true.
            beResult.LogPerBankAccount = (reader.GetInt16(index++) == 0 ? false : true);
            beResult.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return beResult;
        }

        /// <summary>
        /// 取得
        /// </summary>
        /// <returns>条件に合った一覧の配列</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BETransactionDetailReceivedSetting> Select(Boolean withUpdlock)
        {
            List<BETransactionDetailReceivedSetting> beResult = new List<BETransactionDetailReceivedSetting>();
            TransactionDetailReceivedSettingGateway gateWay = new TransactionDetailReceivedSettingGateway();
            StringBuilder query = new StringBuilder();
            // No conditions are appended to the builder here, so the query returns every row the
            // select phrase yields.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            query.Append(gateWay.SelectPhrase);
            if (withUpdlock == true)
            {
                // The SQL Server and PostgreSQL lock hints are requested separately under the same
                // flag, and each is appended after the select phrase in turn.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (withUpdlock == true)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            using (IDataReader reader = gateWay.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // Rows are added in reader order; with no rows the result is an empty list,
                    // not null.
                    beResult.Add(CreateFromReader(reader));
                }
            }
            return beResult;
        }

        /// <summary>
        /// 取得
        /// </summary>
        /// <returns>条件に合った一覧の配列</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BETransactionDetailReceivedSetting> Select()
        {
            return Select(false);
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="beUpdate">更新情報を持ったEntity</param>
        /// <param name="updatedCount">更新された件数</param>
        /// <returns>更新されたEntity</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BETransactionDetailReceivedSetting Update(BETransactionDetailReceivedSetting beUpdate, out Int32 updatedCount)
        {
            TransactionDetailReceivedSettingGateway gateWay = new TransactionDetailReceivedSettingGateway();
            // The entity's UpdateTime is overwritten before writing, so the caller gets back the
            // same object holding the time that was stored.
            beUpdate.UpdateTime = DateTime.Now;

            // The gateway receives only the flag, as 0 or 1, and the converted time; updatedCount
            // is set to the count that call returns.
            updatedCount = gateWay.Update(
                (beUpdate.LogPerBankAccount ? (short)1 : (short)0),
                TORMETO.BaseFramework.DB.TableGateway.ToDBDateTime(beUpdate.UpdateTime)
                );
            return beUpdate;
        }

    }
}
