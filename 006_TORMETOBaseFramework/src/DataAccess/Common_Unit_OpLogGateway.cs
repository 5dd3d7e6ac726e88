/*
 * Gives typed access to the Common_Unit_OpLog table by handing its table name, column list and
 * composite key to the TableGateway base. Each method packs its arguments into a list of named
 * parameters and passes that list, with a query or command taken from the base class, to
 * ExecuteReader or ExecuteCommand. Parameter names are the column names with an @ prefix, and the
 * methods hold no state of their own between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    internal class Common_Unit_OpLogGateway : TableGateway
    {
        /// <summary>
        /// Table returns this name.
        /// </summary>
        private static string s_Table = "Common_Unit_OpLog";
        /// <summary>
        /// Fifteen columns. Insert and Update add one parameter per entry, in this same order and
        /// under the same names.
        /// </summary>
        private static string[] s_Columns = new string[] { "Id", "AppId", "UnitId", "LogLevel", "LogType", "UserId", "ComputerName", "ProgramId", "ProgramName", "Summary", "TargetEntityName", "TargetEntityId", "TargetEntityOrgId", "UpdateTime", "DataArea" };
        /// <summary>
        /// The key is composite, Id first and UnitId second. Delete(int) binds only Id, the first
        /// entry.
        /// </summary>
        private static string[] s_Keys = new string[] { "Id", "UnitId" };

        /// <summary>
        /// 表名
        /// </summary>
        protected override string Table
        {
            get { return s_Table; }
        }
        /// <summary>
        /// 所有字段
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }
        /// <summary>
        /// 主键，用于复合主键的表
        /// </summary>
        protected override string[] Keys
        {
            get { return s_Keys; }
        }


        /// <summary>
        /// 根据主键返回数据，可能为多行
        /// </summary>
        public virtual IDataReader Select(int Id, string UnitId)
        {
            // The two parameters match the two key columns in s_Keys, so they feed the base
            // SelectByKeysQuery.
            var p = new List<IDbDataParameter>();
            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, Id));
            // UnitId is declared as a 10-character string parameter, the same size used for it in
            // every other method here.
            p.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
            // The reader goes straight back to the caller, and this method does not close or
            // dispose it.
            return base.ExecuteReader(base.SelectByKeysQuery, p);
        }
        /// <summary>
        /// 新增对应数据库表中的记录
        /// </summary>
        public virtual int Insert(int Id, string AppId, string UnitId, short LogLevel, short LogType, string UserId, string ComputerName, string ProgramId, string ProgramName, string Summary, object TargetEntityName, int TargetEntityId, int TargetEntityOrgId, DateTime UpdateTime, object DataArea)
        {
            // Builds all fifteen parameters, one per column, so the list lines up with
            // InsertCommand.
            var p = new List<IDbDataParameter>();
            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, Id));
            p.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            p.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
            p.Add(DatabaseFactory.CreateParameter("@LogLevel", DbType.Int16, LogLevel));
            p.Add(DatabaseFactory.CreateParameter("@LogType", DbType.Int16, LogType));
            // The sizes given here and below are 90 for UserId, 63 for ComputerName, 128 for
            // ProgramName and 256 for Summary. They are the size argument passed to
            // CreateParameter.
            p.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
            p.Add(DatabaseFactory.CreateParameter("@ComputerName", DbType.String, 63, ComputerName));
            p.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, ProgramId));
            p.Add(DatabaseFactory.CreateParameter("@ProgramName", DbType.String, 128, ProgramName));
            p.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, Summary));
            // TargetEntityName and DataArea are typed object, unlike the other string columns, so
            // their values reach CreateParameter without conversion.
            p.Add(DatabaseFactory.CreateParameter("@TargetEntityName", DbType.String, 64, TargetEntityName));
            p.Add(DatabaseFactory.CreateParameter("@TargetEntityId", DbType.Int32, TargetEntityId));
            p.Add(DatabaseFactory.CreateParameter("@TargetEntityOrgId", DbType.Int32, TargetEntityOrgId));
            p.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
            p.Add(DatabaseFactory.CreateParameter("@DataArea", DbType.String, 20, DataArea));
            // The result is whatever int ExecuteCommand returns for InsertCommand.
            return base.ExecuteCommand(this.InsertCommand, p);
        }
        /// <summary>
        /// 更新数据库表中的记录
        /// </summary>
        public virtual int Update(int Id, string AppId, string UnitId, short LogLevel, short LogType, string UserId, string ComputerName, string ProgramId, string ProgramName, string Summary, object TargetEntityName, int TargetEntityId, int TargetEntityOrgId, DateTime UpdateTime, object DataArea)
        {
            // The key values Id and UnitId go in the same list as the new column values.
            // UpdateCommand receives both key and data from this one list.
            var p = new List<IDbDataParameter>();
            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, Id));
            p.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            p.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
            p.Add(DatabaseFactory.CreateParameter("@LogLevel", DbType.Int16, LogLevel));
            p.Add(DatabaseFactory.CreateParameter("@LogType", DbType.Int16, LogType));
            p.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
            p.Add(DatabaseFactory.CreateParameter("@ComputerName", DbType.String, 63, ComputerName));
            p.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.String, 10, ProgramId));
            p.Add(DatabaseFactory.CreateParameter("@ProgramName", DbType.String, 128, ProgramName));
            p.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, Summary));
            p.Add(DatabaseFactory.CreateParameter("@TargetEntityName", DbType.String, 64, TargetEntityName));
            p.Add(DatabaseFactory.CreateParameter("@TargetEntityId", DbType.Int32, TargetEntityId));
            p.Add(DatabaseFactory.CreateParameter("@TargetEntityOrgId", DbType.Int32, TargetEntityOrgId));
            p.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
            p.Add(DatabaseFactory.CreateParameter("@DataArea", DbType.String, 20, DataArea));
            // The result is whatever int ExecuteCommand returns for UpdateCommand.
            return base.ExecuteCommand(this.UpdateCommand, p);
        }
        /// <summary>
        /// 根据主键删除数据库表中的记录，可能为多行
        /// </summary>
        public virtual int Delete(int Id, string UnitId)
        {
            var p = new List<IDbDataParameter>();
            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, Id));
            // Binds both key columns for DeleteCommand.
            p.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
            return base.ExecuteCommand(this.DeleteCommand, p);
        }
        /// <summary>
        /// 根据第一个主键删除数据库表中的记录，可能为多行
        /// </summary>
        public virtual int Delete(int Id)
        {
            var p = new List<IDbDataParameter>();
            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, Id));
            // With only the first key bound, a single Id can match several rows that differ in
            // UnitId. For example, Id 5 with UnitId "A" and with UnitId "B" would both match.
            return base.ExecuteCommand(this.DeleteByFirstKeyCommand, p);
        }
        /// <summary>
        /// 删除数据库表中的所有记录
        /// </summary>
        public virtual int Delete()
        {
            // Calls the ExecuteCommand overload that takes no parameter list, since
            // DeleteAllCommand needs none.
            return base.ExecuteCommand(this.DeleteAllCommand);
        }
    }
}
