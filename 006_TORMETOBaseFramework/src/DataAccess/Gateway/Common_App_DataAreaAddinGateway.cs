/*
 * Provides keyed access to the Common_App_DataAreaAddin table. It does so by giving TableGateway
 * the table name, column list and key list and running the base class's prepared statements with
 * typed parameters. Select, Insert, Update and the Delete overloads each build a parameter list
 * named after the columns and pass it to ExecuteReader or ExecuteCommand.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework.DB;
namespace TORMETO.BaseFramework.DataAccess.Gateway
{
    /// <summary>
    /// The rows are keyed by Name, AppId and AddinId; Delete(string) removes by Name alone and
    /// Delete() clears the table.
    /// </summary>
    internal class Common_App_DataAreaAddinGateway : TableGateway
    {
        private static string s_Table = "Common_App_DataAreaAddin";
        /// <summary>
        /// Ten columns; Insert and Update add one parameter for each, in this same order and named
        /// "@" plus the column name.
        /// </summary>
        private static string[] s_Columns = {
            "Name", "AppId", "AddinId", "DataVersion", "Reserve1", "Reserve2", "Reserve3", "Reserve4", "Reserve5", "UpdateTime"
        };
        /// <summary>
        /// Name comes first, which is the key DeleteByFirstKeyCommand uses in Delete(string).
        /// </summary>
        private static string[] s_Keys = {
            "Name", "AppId", "AddinId"
        };
        /// <summary>
        /// These overrides are how TableGateway learns which table, columns and keys its commands
        /// cover.
        /// </summary>
        protected override string Table { get { return s_Table; } }
        protected override string[] Columns { get { return s_Columns; } }
        protected override string[] Keys { get { return s_Keys; } }
        public virtual System.Data.IDataReader Select(string Name, string AppId, string AddinId)
        {
            // The sizes 20, 10 and 32 for the three keys are repeated in every method of this
            // class.
            List<System.Data.IDbDataParameter> parameters = new List<System.Data.IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Name", System.Data.DbType.String, 20, Name));
            parameters.Add(DatabaseFactory.CreateParameter("@AppId", System.Data.DbType.String, 10, AppId));
            parameters.Add(DatabaseFactory.CreateParameter("@AddinId", System.Data.DbType.String, 32, AddinId));
            // The caller owns the returned reader and must dispose it.
            return this.ExecuteReader(this.SelectByKeysQuery, parameters);
        }
        public virtual int Insert(string Name, string AppId, string AddinId, object DataVersion, object Reserve1, object Reserve2, object Reserve3, object Reserve4, object Reserve5, System.DateTime UpdateTime)
        {
            List<System.Data.IDbDataParameter> parameters = new List<System.Data.IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Name", System.Data.DbType.String, 20, Name));
            parameters.Add(DatabaseFactory.CreateParameter("@AppId", System.Data.DbType.String, 10, AppId));
            parameters.Add(DatabaseFactory.CreateParameter("@AddinId", System.Data.DbType.String, 32, AddinId));
            // DataVersion and the five Reserve values are typed object but bound as strings, sized
            // 20 and 128.
            parameters.Add(DatabaseFactory.CreateParameter("@DataVersion", System.Data.DbType.String, 20, DataVersion));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve1", System.Data.DbType.String, 128, Reserve1));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve2", System.Data.DbType.String, 128, Reserve2));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve3", System.Data.DbType.String, 128, Reserve3));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve4", System.Data.DbType.String, 128, Reserve4));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve5", System.Data.DbType.String, 128, Reserve5));
            // UpdateTime is bound without a size, as a DateTime.
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", System.Data.DbType.DateTime, UpdateTime));
            // Returns the row count ExecuteCommand reports for the insert.
            return this.ExecuteCommand(this.InsertCommand, parameters);
        }
        public virtual int Update(string Name, string AppId, string AddinId, object DataVersion, object Reserve1, object Reserve2, object Reserve3, object Reserve4, object Reserve5, System.DateTime UpdateTime)
        {
            List<System.Data.IDbDataParameter> parameters = new List<System.Data.IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Name", System.Data.DbType.String, 20, Name));
            parameters.Add(DatabaseFactory.CreateParameter("@AppId", System.Data.DbType.String, 10, AppId));
            parameters.Add(DatabaseFactory.CreateParameter("@AddinId", System.Data.DbType.String, 32, AddinId));
            parameters.Add(DatabaseFactory.CreateParameter("@DataVersion", System.Data.DbType.String, 20, DataVersion));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve1", System.Data.DbType.String, 128, Reserve1));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve2", System.Data.DbType.String, 128, Reserve2));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve3", System.Data.DbType.String, 128, Reserve3));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve4", System.Data.DbType.String, 128, Reserve4));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve5", System.Data.DbType.String, 128, Reserve5));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", System.Data.DbType.DateTime, UpdateTime));
            // Takes the same ten parameters as Insert; the key parameters pick the row and the
            // others supply the new values.
            return this.ExecuteCommand(this.UpdateCommand, parameters);
        }
        /// <summary>
        /// Removes the single row matching all three keys.
        /// </summary>
        public virtual int Delete(string Name, string AppId, string AddinId)
        {
            List<System.Data.IDbDataParameter> parameters = new List<System.Data.IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Name", System.Data.DbType.String, 20, Name));
            parameters.Add(DatabaseFactory.CreateParameter("@AppId", System.Data.DbType.String, 10, AppId));
            parameters.Add(DatabaseFactory.CreateParameter("@AddinId", System.Data.DbType.String, 32, AddinId));
            return this.ExecuteCommand(this.DeleteCommand, parameters);
        }
        public virtual int Delete(string Name)
        {
            List<System.Data.IDbDataParameter> parameters = new List<System.Data.IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Name", System.Data.DbType.String, 20, Name));
            // Removes every row with this Name, whatever its AppId and AddinId.
            return this.ExecuteCommand(this.DeleteByFirstKeyCommand, parameters);
        }
        public virtual int Delete()
        {
            // Runs with no parameters and removes every row in the table.
            return this.ExecuteCommand(this.DeleteAllCommand);
        }
    }
}
