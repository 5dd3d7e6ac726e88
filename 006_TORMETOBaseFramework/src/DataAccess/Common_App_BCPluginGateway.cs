/*
 * Reads and writes rows of the Common_App_BCPlugin table, which pairs an AppId and PluginType with
 * an assembly name and a type name. The class passes its table name, four columns and two key
 * columns to TableGateway through the overrides. Each public method only builds a list of sized,
 * typed parameters and runs one of the inherited query or command texts. Select returns an
 * IDataReader, and the write methods return the int from ExecuteCommand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// Common_App_BCPluginテーブルのゲートウェイ
    /// </summary>
    class Common_App_BCPluginGateway : TableGateway
    {
        #region "Overrides"

        /// <summary>
        /// These overrides expose the static arrays below, so every instance shares the same array
        /// objects, and changing one array's contents would change it for all of them.
        /// </summary>
        protected override string Table { get { return s_Table; } }
        protected override string[] Columns { get { return s_Columns; } }
        protected override string[] Keys { get { return s_Keys; } }

        #endregion

        #region "Table Methods"

        /// <summary>
        /// Sends only the two key columns, with sizes matching their widths: 10 characters for
        /// AppId and 20 for PluginType. The reader is handed back open, so the caller has to
        /// dispose it.
        /// </summary>
        public virtual IDataReader Select(string AppId, string PluginType)
        {
            List<IDbDataParameter> args = new List<IDbDataParameter>();
            args.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            args.Add(DatabaseFactory.CreateParameter("@PluginType", DbType.String, 20, PluginType));
            return ExecuteReader(SelectByKeysQuery, args);
        }

        /// <summary>
        /// Parameters are added in the same order as s_Columns, and AssemblyName and TypeName are
        /// each limited to 128 characters.
        /// </summary>
        public virtual int Insert(string AppId, string PluginType, string AssemblyName, string TypeName)
        {
            List<IDbDataParameter> args = new List<IDbDataParameter>();
            args.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            args.Add(DatabaseFactory.CreateParameter("@PluginType", DbType.String, 20, PluginType));
            args.Add(DatabaseFactory.CreateParameter("@AssemblyName", DbType.String, 128, AssemblyName));
            args.Add(DatabaseFactory.CreateParameter("@TypeName", DbType.String, 128, TypeName));
            return ExecuteCommand(InsertCommand, args);
        }

        /// <summary>
        /// Sends the same four parameters as Insert, including both key columns, to the inherited
        /// UpdateCommand.
        /// </summary>
        public virtual int Update(string AppId, string PluginType, string AssemblyName, string TypeName)
        {
            List<IDbDataParameter> args = new List<IDbDataParameter>();
            args.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            args.Add(DatabaseFactory.CreateParameter("@PluginType", DbType.String, 20, PluginType));
            args.Add(DatabaseFactory.CreateParameter("@AssemblyName", DbType.String, 128, AssemblyName));
            args.Add(DatabaseFactory.CreateParameter("@TypeName", DbType.String, 128, TypeName));
            return ExecuteCommand(UpdateCommand, args);
        }

        public virtual int Delete(string AppId, string PluginType)
        {
            List<IDbDataParameter> args = new List<IDbDataParameter>();
            args.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            args.Add(DatabaseFactory.CreateParameter("@PluginType", DbType.String, 20, PluginType));
            return ExecuteCommand(DeleteCommand, args);
        }

        /// <summary>
        /// AppId is the first entry of s_Keys, which DeleteByFirstKeyCommand is paired with here,
        /// and no PluginType parameter is sent.
        /// </summary>
        public virtual int Delete(string AppId)
        {
            List<IDbDataParameter> args = new List<IDbDataParameter>();
            args.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            return ExecuteCommand(DeleteByFirstKeyCommand, args);
        }

        /// <summary>
        /// DeleteAllCommand runs with no parameters at all, so no argument narrows what it affects.
        /// </summary>
        public virtual int Delete()
        {
            return ExecuteCommand(DeleteAllCommand);
        }

        #endregion

        #region "Table Info"

        static string s_Table = "Common_App_BCPlugin";

        static string[] s_Columns = new string[] {
            "AppId",
            "PluginType",
            "AssemblyName",
            "TypeName"
            };

        /// <summary>
        /// AppId must stay first in this list, because Delete(string AppId) sends only that column
        /// to the first-key command.
        /// </summary>
        static string[] s_Keys = new string[] {
            "AppId",
            "PluginType"
        };

        #endregion
    }
}
