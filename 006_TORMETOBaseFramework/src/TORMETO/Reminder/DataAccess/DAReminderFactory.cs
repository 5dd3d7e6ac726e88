/*
 * Shared factory that hands out the reminder data accessors through one Create method per accessor
 * type, each delegating to CreateInstance from DAFactoryBase.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Reminder.DataAccess
{
    class DAReminderFactory : DAFactoryBase
    {
        #region 変数
        /// <summary>
        /// Created once when the type is initialized, so every caller of Instance gets this same
        /// object.
        /// </summary>
        private static DAReminderFactory s_Singleton = new DAReminderFactory();
        #endregion

        #region プロパティ
        public static DAReminderFactory Instance
        {
            get { return DAReminderFactory.s_Singleton; }
        }
        #endregion

        #region リマインダータスク
        /// <summary>
        /// The Create methods are virtual, so a subclass of this factory can supply a different
        /// accessor for one type while the others still go through CreateInstance.
        /// </summary>
        public virtual DAReminderTask CreateDAReminderTask()
        {
            return this.CreateInstance<DAReminderTask>();
        }
        #endregion

        #region リマインダータスクメンバー
        public virtual DAReminderTaskMember CreateDAReminderTaskMember()
        {
            return this.CreateInstance<DAReminderTaskMember>();
        }
        #endregion

        #region リマインダータスクプログラム
        public virtual DAReminderTaskProgram CreateDAReminderTaskProgram()
        {
            return this.CreateInstance<DAReminderTaskProgram>();
        }
        #endregion

        #region リマインダーチェックリストアイテム
        public virtual DAReminderCheckListItem CreateDAReminderCheckListItem()
        {
            return this.CreateInstance<DAReminderCheckListItem>();
        }
        #endregion

        #region リマインダーアクティビティ
        public virtual DAReminderActivity CreateDAReminderActivity()
        {
            return this.CreateInstance<DAReminderActivity>();
        }
        #endregion

        #region リマインダースケジュール
        public virtual DAReminderSchedule CreateDAReminderSchedule()
        {
            return this.CreateInstance<DAReminderSchedule>();
        }
        #endregion

        #region リマインダータスク.ファイル
        public virtual DAReminderTaskFile CreateDAReminderTaskFile()
        {
            return CreateInstance<DAReminderTaskFile>();
        }
        #endregion

        #region リマインダーシステム情報
        public virtual DAReminderSystemInfo CreateDAReminderSystemInfo()
        {
            return CreateInstance<DAReminderSystemInfo>();
        }
        #endregion
    }
}
