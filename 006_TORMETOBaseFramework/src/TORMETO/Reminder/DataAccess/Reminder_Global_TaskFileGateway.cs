/*
 * Declares the table, the columns and the composite key (TaskId plus FileName) of
 * Reminder_Global_TaskFile for the base TableGateway. This gateway adds no methods of its own.
 */
using TORMETO.BaseFramework.DB;

namespace TORMETO.Reminder.DataAccess
{
    /// <summary>
    /// Reminder_Global_TaskFile のデータアクセスレイヤです。
    /// </summary>
    internal class Reminder_Global_TaskFileGateway : TableGateway
    {
        private static string s_Table = "Reminder_Global_TaskFile";
        private static string[] s_Columns = { "TaskId", "FileName", "FileData", "CreateTime", "UpdateTime" };
        private static string[] s_Keys = {  "TaskId" , "FileName"  };

        protected override string Table { get { return s_Table; } }
        protected override string[] Columns { get { return s_Columns; } }
        protected override string[] Keys { get { return s_Keys; } }
    }
}
