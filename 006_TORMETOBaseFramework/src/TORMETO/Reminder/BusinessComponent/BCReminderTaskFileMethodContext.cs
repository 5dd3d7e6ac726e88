/*
 * Binds the reminder task attachment entity to its data access for one business method call. The
 * caller sets Targets or Condition, then calls BatchCreate, EraseByCondition or Find, and each
 * passes that input straight to the DAReminderTaskFile created with this context. EntityName and
 * LockName supply a fixed display name and lock key, which shared constraint and message code
 * reads from the context.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.Reminder.DataAccess;
using TORMETO.Reminder;
using System.Collections.Generic;

namespace TORMETO.Reminder.BusinessComponent
{
    internal class BCReminderTaskFileMethodContext : BCMasterMethodContext, ICollectionMethodContext<BEReminderTaskFile>
    {
        #region フィールド

        /// <summary>
        /// BPコンテキストです。
        /// </summary>
        private BPContext m_Context = CallContextAccessor.GetBPContext();

        /// <summary>
        /// リマインダータスク添付書類のデータアクセスクラスです。
        /// </summary>
        private DAReminderTaskFile m_DataAccess = DAReminderFactory.Instance.CreateDAReminderTaskFile();

        #endregion フィールド

        /// <summary>
        /// BCReminderTaskFileMethodContext
        /// のインスタンスです。
        /// </summary>
        public BCReminderTaskFileMethodContext() { }


        /// <summary>
        /// BCReminderTaskFileMethodContext
        /// のインスタンスです。
        /// </summary>
        /// <param name="result">結果値</param>
        public BCReminderTaskFileMethodContext(BusinessResult result)
            : base(result)
        {
        }

        /// <summary>
        /// エンティティの名称です。
        /// </summary>
        public override string EntityName
        {
            // Used as the fallback display name when no MasterName is set, for example in "does
            // not exist" constraint messages.
            get { return "リマインダータスク添付書類"; }
        }

        /// <summary>
        /// ロック名です。
        /// </summary>
        public override string LockName
        {
            get { return "Reminder_Global_TaskFile"; }
        }

        #region プロパティ（リマインダータスク添付書類）

        /// <summary>
        /// リマインダータスク添付書類の処理対象を取得設定します。
        /// </summary>
        public List<BEReminderTaskFile> Targets
        { get; set; }

        #endregion

        /// <summary>
        /// リマインダータスク添付書類の条件を取得設定します。
        /// </summary>
        public new BEReminderTaskFileCondition Condition
        {
            // The getter casts the base condition, so if a condition of any other type is stored
            // through the base property, reading it here throws InvalidCastException.
            get { return (BEReminderTaskFileCondition)base.Condition; }
            set { base.Condition = value; }
        }

        #region メソッド（リマインダータスク添付書類）

        /// <summary>
        /// 登録処理を行います。
        /// </summary>
        /// <returns>登録したリマインダータスク添付書類</returns>
        public List<BEReminderTaskFile> BatchCreate()
        {
            // Inserts the current Targets list in one batch and returns the list that the data
            // access gives back.
            return m_DataAccess.BatchInsert(Targets);
        }

        /// <summary>
        /// 指定リマインダータスク添付書類を削除します。
        /// </summary>
        /// <returns>削除件数</returns>
        public int EraseByCondition()
        {
            // Returns the deleted row count that the data access reports for the current
            // Condition.
            return m_DataAccess.DeleteByCondition(Condition);
        }

        /// <summary>
        /// 一致するリマインダータスク添付書類を取得します。
        /// </summary>
        /// <returns>リマインダータスク添付書類</returns>
        public List<BEReminderTaskFile> Find()
        {
            return m_DataAccess.Select(Condition);
        }

        #endregion メソッド（リマインダータスク添付書類）

    }
}
