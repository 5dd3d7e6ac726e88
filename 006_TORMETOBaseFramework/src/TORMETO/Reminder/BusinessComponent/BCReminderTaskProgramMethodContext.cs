/*
 * Holds the input and data-access calls for one reminder task program operation.
 * BCReminderTaskProgram sets MethodCode plus Targets or Condition, runs the registered
 * constraints, then calls BatchCreate, EraseByCondition, Find or GetAppName. Each of these
 * forwards to a DAReminderTaskProgram created per context instance. LockName equals the key
 * BCReminderTaskProgram passes to SyncronizeProcess for its writes.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.Reminder.DataAccess;
using TORMETO.Reminder;
using System.Collections.Generic;

namespace TORMETO.Reminder.BusinessComponent
{
    internal class BCReminderTaskProgramMethodContext : BCMasterMethodContext, ICollectionMethodContext<BEReminderTaskProgram>
    {
        #region フィールド

        /// <summary>
        /// BPコンテキストです。
        /// </summary>
        private BPContext m_Context = CallContextAccessor.GetBPContext();

        /// <summary>
        /// リマインダータスク対象処理のデータアクセスクラスです。
        /// </summary>
        private DAReminderTaskProgram m_DataAccess = DAReminderFactory.Instance.CreateDAReminderTaskProgram();

        #endregion フィールド

        /// <summary>
        /// BCReminderTaskProgramMethodContext
        /// のインスタンスです。
        /// </summary>
        public BCReminderTaskProgramMethodContext() { }


        /// <summary>
        /// BCReminderTaskProgramMethodContext
        /// のインスタンスです。
        /// </summary>
        /// <param name="result">結果値</param>
        public BCReminderTaskProgramMethodContext(BusinessResult result)
            : base(result)
        {
        }

        /// <summary>
        /// エンティティの名称です。
        /// </summary>
        public override string EntityName
        {
            // Used as the fallback display name when no MasterName is set, for example in
            // constraint messages.
            get { return "リマインダータスク対象処理"; }
        }

        /// <summary>
        /// ロック名です。
        /// </summary>
        public override string LockName
        {
            get { return "Reminder_App_TaskProgram"; }
        }

        #region プロパティ（リマインダータスク対象処理）

        /// <summary>
        /// リマインダータスク対象処理変更処理対象を取得設定します。
        /// </summary>
        public List<BEReminderTaskProgram> Targets
        { get; set; }

        #endregion

        /// <summary>
        /// リマインダータスク対象処理の条件を取得設定します。
        /// </summary>
        public new BEReminderTaskProgramCondition Condition
        {
            // The getter casts the base condition, so if a condition of another type is stored
            // through the base property, reading it here throws InvalidCastException.
            get { return (BEReminderTaskProgramCondition)base.Condition; }
            set { base.Condition = value; }
        }

        #region メソッド（リマインダータスク対象処理）

        /// <summary>
        /// 登録処理を行います。
        /// </summary>
        /// <returns>登録したリマインダータスク対象処理</returns>
        public List<BEReminderTaskProgram> BatchCreate()
        {
            // Returns whatever list BatchInsert produces for Targets. Duplicate or dangling keys
            // surface here as the constraint exceptions that BCReminderTaskProgram catches.
            return m_DataAccess.BatchInsert(Targets);
        }

        /// <summary>
        /// 指定リマインダータスク対象処理を削除します。
        /// </summary>
        /// <returns>削除件数</returns>
        public int EraseByCondition()
        {
            // Returns the deleted row count that the data access reports for the current
            // Condition.
            return m_DataAccess.DeleteByCondition(Condition);
        }

        /// <summary>
        /// 一致するリマインダータスク対象処理を取得します。
        /// </summary>
        /// <returns>リマインダータスク対象処理</returns>
        public List<BEReminderTaskProgram> Find()
        {
            return m_DataAccess.Select(Condition);
        }

        /// <summary>
        /// アプリケーション名を取得します。
        /// </summary>
        /// <param name="appId">アプリケーションId</param>
        /// <returns>プログラム名</returns>
        public string GetAppName(string appId)
        {
            // BCReminderTaskProgram.GetAppName registers no constraints before calling this, so
            // appId goes straight to SelectAppName.
            return m_DataAccess.SelectAppName(appId);
        }

        #endregion メソッド（リマインダータスク対象処理）
    }
}
