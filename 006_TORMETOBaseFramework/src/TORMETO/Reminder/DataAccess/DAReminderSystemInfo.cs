/*
 * Reads the reminder system settings, namely the allowed and denied file extensions, through
 * Reminder_Global_SystemInfoGateway. Select builds a one-row select phrase from the gateway,
 * appends the phrase returned by DatabaseFactory.GetTopForPostgeSql(1), and maps the first row
 * with Read1Record. When no row comes back it returns null.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System.Runtime.Remoting.Messaging;
using TORMETO.Reminder.DataAccess;

namespace TORMETO.Reminder.DataAccess
{
    /// <summary>
    /// システム情報を操作するデータアクセスクラスです。
    /// </summary>
    [TORMETO.BaseFramework.ExceptionContext("リマインダーシステム情報", "DARMI000900", TORMETO.BaseFramework.ServerLayerType.DataAccess)]
    [TORMETO.BaseFramework.LoggingContext()]
    [TORMETO.BaseFramework.SessionContext(TORMETO.BaseFramework.SessionMode.FullAuto)]
    internal class DAReminderSystemInfo : ContextBoundObject
    {
        #region コード、クラス名

        /// <summary>
        /// クラスの名称です。
        /// </summary>
        internal const string Subject = "リマインダーシステム情報";

        /// <summary>
        /// クラスのコードです。
        /// </summary>
        internal const string Code = "DARMI";

        #endregion コード、クラス名


        /// <summary>
        /// DAReminderSystemInfo
        /// のインスタンスです。
        /// </summary>
        public DAReminderSystemInfo()
        {
        }
        #region 共通処理
        /// <summary>
        /// 1レコード分のシステム情報を読み込みます。
        /// </summary>
        /// <param name="reader">データリーダー</param>
        /// <returns>システム情報</returns>
        protected BEReminderSystemInfo Read1Record(IDataReader reader)
        {
            BEReminderSystemInfo info = new BEReminderSystemInfo();
            var index = 0;

            // Columns are read by position, so the allowed extensions must come first and the
            // denied ones second. Each value is split on commas without trimming, so "jpg, png"
            // yields "jpg" and " png".
            info.AllowFileExtensions = TableGateway.FromDBString(reader, index++).Split(',').ToList();
            info.DenyFileExtensions = TableGateway.FromDBString(reader, index++).Split(',').ToList();

            return info;
        }
        #endregion 共通処理

        /// <summary>
        /// 指定システム情報を取得します。
        /// </summary>
        /// <returns>システム情報</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TORMETO.BaseFramework.TransactionSupport(TransactionMode.Supported)]
        public virtual BEReminderSystemInfo Select()
        {
            Reminder_Global_SystemInfoGateway gateway = new Reminder_Global_SystemInfoGateway();
            System.Text.StringBuilder queryBuilder = new System.Text.StringBuilder();
            queryBuilder.Append(gateway.MakeSelectTopPhrase(1));
            queryBuilder.Append(" " + DatabaseFactory.GetTopForPostgeSql(1));

            // The using block disposes the reader even when the loop returns from inside it.
            using (IDataReader reader = gateway.ExecuteReader(queryBuilder))
            {
                while (reader.Read())
                {
                    // Returns on the first row, so the loop body runs at most once and any further
                    // rows are never read.
                    return Read1Record(reader);
                }
            }
            return null;
        }
    }
}
