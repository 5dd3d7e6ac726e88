/*
 * Declares the Reminder_App_TaskProgram table for the base TableGateway, with a three-part key of
 * TaskId, AppId and ProgramId. RecordCount returns the number of columns, 5.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Reminder.DataAccess
{
    internal class Reminder_Global_TaskProgramGateway : TableGateway
    {
        private static string m_Table = "Reminder_App_TaskProgram";
        private static string[] m_Columns = { "TaskId", "AppId", "ProgramId", "ProgramName", "DataAreaName" };
        private static string[] m_Keys = { "TaskId", "AppId", "ProgramId" };

        protected override string Table { get { return m_Table; } }
        protected override string[] Columns { get { return m_Columns; } }
        protected override string[] Keys { get { return m_Keys; } }

        internal static int RecordCount
        {
            get { return m_Columns.Length; }
        }
    }
}
