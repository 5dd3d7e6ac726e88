/*
 * Declares Reminder_Global_TaskMember for the base TableGateway, keyed by the pair TaskId and
 * SystemUserId. RecordCount returns the number of columns, 5.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Reminder.DataAccess
{
    internal class Reminder_Global_TaskMemberGateway : TableGateway
    {
        private static string m_Table = "Reminder_Global_TaskMember";
        private static string[] m_Columns = { "TaskId", "SystemUserId", "Status", "NoticeTime", "CompleteTime" };
        private static string[] m_Keys = { "TaskId", "SystemUserId" };

        protected override string Table { get { return m_Table; } }
        protected override string[] Columns { get { return m_Columns; } }
        protected override string[] Keys { get { return m_Keys; } }

        internal static int RecordCount
        {
            get { return m_Columns.Length; }
        }
    }
}
