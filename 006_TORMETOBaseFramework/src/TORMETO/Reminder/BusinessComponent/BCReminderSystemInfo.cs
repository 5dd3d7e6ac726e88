/*
 * Provides a single Get operation that returns the reminder system information. It wraps a new
 * result in a method context and opens a system session if none is open. It then runs the
 * context's constraint check, and unless that reports ERROR, fills Target from the data-access
 * select. The method context class below supplies the message entity name, the lock name and the
 * data-access object that Get uses.
 */
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.Condition;
using TORMETO.Reminder.DataAccess;

namespace TORMETO.Reminder.BusinessComponent
{
    [ExceptionContext(Name, Code, ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    public class BCReminderSystemInfo : BusinessComponentBase, IBCReminderSystemInfo, IBCReminderSystemInfoInternal
    {
        #region IDとメッセージ

        // メッセージ用コード
        internal const string Code = "BCRMI";
        // メッセージ用名称
        internal const string Name = "リマインダーシステム情報";
        // 例外エラーコード(*ExpErrCode + *Method 3桁 + MCErr 3桁)
        internal const string ExpErrCode = "900";

        #region メソッドコード

        private const string MethodCode_Get = "BCRMI060";

        #endregion

        #endregion

        #region システム情報の取得

        /// <summary>
        /// ErrCode is built by concatenation: "BCRMI060" + "900" gives "BCRMI060900".
        /// </summary>
        [MethodException(ExceptionVerbType.Get, ErrCode = MethodCode_Get + ExpErrCode)]
        public BusinessEntityResult<BEReminderSystemInfo> Get()
        {

            #region 初期化

            var ret = new BusinessEntityResult<BEReminderSystemInfo>();
            var mc = new BCReminderSystemInfoMethodContext(ret);
            mc.MethodCode = MethodCode_Get;
            // Opened before both the constraint check and the select.
            OpenSystemSession(SessionBehavior.OpenIfNot);

            #endregion

            #region 取得条件チェック

            //制約チェック
            if (mc.CheckConstraints().Status == BusinessStatus.ERROR)
            {
                return ret;
            }

            #endregion

            #region 取得

            ret.Target = mc.Get();

            #endregion

            return ret;
        }

        #endregion
    }

    /// <summary>
    /// Keeps no entity or condition state of its own; Get simply forwards to the data-access
    /// Select, which takes no condition.
    /// </summary>
    internal class BCReminderSystemInfoMethodContext : BCMasterMethodContext
    {
        private DAReminderSystemInfo m_DataAccess = DAReminderFactory.Instance.CreateDAReminderSystemInfo();

        public BCReminderSystemInfoMethodContext()
        {
        }

        public BCReminderSystemInfoMethodContext(BusinessResult result) : base(result)
        {
        }

        #region メッセージ用エンティティー名・ロック名

        /// <summary>メッセージ用エンティティー名を取得します。</summary>
        /// <returns>
        /// エンティティー名
        /// </returns>
        public override string EntityName
        {
            get { return "リマインダータスクシステム情報"; }
        }

        /// <summary>ロックを行う際に使用するキー表現前半部を取得します。</summary>
        /// <value>
        /// ロックを行う際に使用するキー表現前半部
        /// </value>
        public override string LockName
        {
            get { return "Reminder_Global_SystemInfo"; }
        }

        #endregion

        #region 取得関連メソッド

        public BEReminderSystemInfo Get()
        {
            return m_DataAccess.Select();
        }

        #endregion
    }
}
