/*
 * Maps the Reminder_Global_Task table for the base TableGateway through static table, column and
 * key lists. Typed methods add select by Id, insert, update, delete by Id, and batch delete over a
 * list of ids. Parameters get fixed types and sizes before being passed to the base ExecuteReader
 * or ExecuteCommand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Reminder.DataAccess
{
    internal class Reminder_Global_TaskGateway : TableGateway
    {
        private static string m_Table = "Reminder_Global_Task";
        /// <summary>
        /// Insert and Update bind their parameters in this column order.
        /// </summary>
        private static string[] m_Columns = { "Id", "ScheduleId", "Name", "Message", "Status", "StartDate", "DueDate", "CreateTime", "UpdateTime" };
        private static string[] m_Keys = { "Id" };

        protected override string Table { get { return m_Table; } }
        protected override string[] Columns { get { return m_Columns; } }
        protected override string[] Keys { get { return m_Keys; } }

        /// <summary>
        /// Returns the length of the column list, 9 for this table.
        /// </summary>
        internal static int RecordCount
        {
            get { return m_Columns.Length; }
        }
        
        public virtual IDataReader Select(int id)
        {
            ArrayList parameters = new ArrayList();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", id));
            return ExecuteReader(SelectByKeysQuery, parameters);
        }
        
        /// <summary>
        /// Binds one parameter per column and runs the base InsertCommand. ScheduleId is Int32,
        /// Status is a byte, Name is sized 90 and Message 1000.
        /// </summary>
        public virtual int Insert(object id, object scheduleId, object name, object message, object status, object startDate, object dueDate, object createTime, object updateTime)
        {
            ArrayList parameters = new ArrayList();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@ScheduleId", DbType.Int32, scheduleId));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 90, name));
            parameters.Add(DatabaseFactory.CreateParameter("@Message", DbType.String, 1000, message));
            parameters.Add(DatabaseFactory.CreateParameter("@Status", DbType.Byte, status));
            parameters.Add(DatabaseFactory.CreateParameter("@StartDate", DbType.DateTime, startDate));
            parameters.Add(DatabaseFactory.CreateParameter("@DueDate", DbType.DateTime, dueDate));
            parameters.Add(DatabaseFactory.CreateParameter("@CreateTime", DbType.DateTime, createTime));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            return ExecuteCommand(this.InsertCommand, parameters);
        }
        
        /// <summary>
        /// Uses the same bindings as Insert, run through the base UpdateCommand.
        /// </summary>
        public virtual int Update(object id, object scheduleId, object name, object message, object status, object startDate, object dueDate, object createTime, object updateTime)
        {
            ArrayList parameters = new ArrayList();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@ScheduleId", DbType.Int32, scheduleId));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 90, name));
            parameters.Add(DatabaseFactory.CreateParameter("@Message", DbType.String, 1000, message));
            parameters.Add(DatabaseFactory.CreateParameter("@Status", DbType.Byte, status));
            parameters.Add(DatabaseFactory.CreateParameter("@StartDate", DbType.DateTime, startDate));
            parameters.Add(DatabaseFactory.CreateParameter("@DueDate", DbType.DateTime, dueDate));
            parameters.Add(DatabaseFactory.CreateParameter("@CreateTime", DbType.DateTime, createTime));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            return ExecuteCommand(this.UpdateCommand, parameters);
        }
        
        public virtual int Delete(int id)
        {
            ArrayList parameters = new ArrayList();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // The table name comes from TableForArea, and the id is passed as a parameter.
            StringBuilder sbSQL = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");
            return this.ExecuteCommand(sbSQL, parameters);
        }

        public virtual int BatchDelete(List<int> ids)
        {
            ArrayList parameters = new ArrayList();

            StringBuilder sbSQL = new StringBuilder("DELETE FROM " + this.TableForArea);
            // The builder receives sbSQL and the ids for the Id column, and its Parameters are
            // passed to ExecuteCommand.
            WhereQueryBuilder queryBuilder = new WhereQueryBuilder(sbSQL);
            queryBuilder.AppendCollection<int>("Id", ids);

            return this.ExecuteCommand(sbSQL, queryBuilder.Parameters);
        }
    }
}
