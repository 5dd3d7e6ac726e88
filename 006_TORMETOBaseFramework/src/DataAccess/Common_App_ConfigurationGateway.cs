/*
 * Maps the Common_App_Configuration table, which holds a ConfigValue for each AppId, Module and
 * ConfigName, together with a Scope number. The overrides give TableGateway the table name, five
 * columns and three key columns. Each method turns its arguments into sized parameters and runs an
 * inherited query or command text. Scope is stored but is not a key column, so Select and the
 * three-key Delete leave it out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// Common_App_Configurationテーブルのゲートウェイ
    /// </summary>
    class Common_App_ConfigurationGateway : TableGateway
    {
        #region "Overrides"

        /// <summary>
        /// All three overrides return static data, so every instance of this gateway shares the
        /// same arrays.
        /// </summary>
        protected override string Table { get { return s_Table; } }
        protected override string[] Columns { get { return s_Columns; } }
        protected override string[] Keys { get { return s_Keys; } }

        #endregion

        #region "Table Methods"

        /// <summary>
        /// Looks up a row by the three key columns only. The sizes are 10 for AppId, 16 for Module
        /// and 20 for ConfigName.
        /// </summary>
        public virtual IDataReader Select(string AppId, string Module, string ConfigName)
        {
            List<IDbDataParameter> args = new List<IDbDataParameter>();
            args.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            args.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
            args.Add(DatabaseFactory.CreateParameter("@ConfigName", DbType.String, 20, ConfigName));
            return ExecuteReader(SelectByKeysQuery, args);
        }

        /// <summary>
        /// ConfigValue is typed as object but is sent as a String parameter capped at 128
        /// characters. Scope goes as Int16 with no size, and the parameters follow the order of
        /// s_Columns.
        /// </summary>
        public virtual int Insert(string AppId, string Module, short Scope, string ConfigName, object ConfigValue)
        {
            List<IDbDataParameter> args = new List<IDbDataParameter>();
            args.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            args.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
            args.Add(DatabaseFactory.CreateParameter("@Scope", DbType.Int16, Scope));
            args.Add(DatabaseFactory.CreateParameter("@ConfigName", DbType.String, 20, ConfigName));
            args.Add(DatabaseFactory.CreateParameter("@ConfigValue", DbType.String, 128, ConfigValue));
            return ExecuteCommand(InsertCommand, args);
        }

        /// <summary>
        /// Sends the same five parameters as Insert, so Scope travels with the new value even
        /// though it is not part of the key.
        /// </summary>
        public virtual int Update(string AppId, string Module, short Scope, string ConfigName, object ConfigValue)
        {
            List<IDbDataParameter> args = new List<IDbDataParameter>();
            args.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            args.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
            args.Add(DatabaseFactory.CreateParameter("@Scope", DbType.Int16, Scope));
            args.Add(DatabaseFactory.CreateParameter("@ConfigName", DbType.String, 20, ConfigName));
            args.Add(DatabaseFactory.CreateParameter("@ConfigValue", DbType.String, 128, ConfigValue));
            return ExecuteCommand(UpdateCommand, args);
        }

        /// <summary>
        /// Deletes by the full three-column key, and Scope plays no part.
        /// </summary>
        public virtual int Delete(string AppId, string Module, string ConfigName)
        {
            List<IDbDataParameter> args = new List<IDbDataParameter>();
            args.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            args.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
            args.Add(DatabaseFactory.CreateParameter("@ConfigName", DbType.String, 20, ConfigName));
            return ExecuteCommand(DeleteCommand, args);
        }

        /// <summary>
        /// Sends only AppId, the first key column, to DeleteByFirstKeyCommand, so Module and
        /// ConfigName are not parameters here.
        /// </summary>
        public virtual int Delete(string AppId)
        {
            List<IDbDataParameter> args = new List<IDbDataParameter>();
            args.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            return ExecuteCommand(DeleteByFirstKeyCommand, args);
        }

        /// <summary>
        /// DeleteAllCommand is executed without any parameters.
        /// </summary>
        public virtual int Delete()
        {
            return ExecuteCommand(DeleteAllCommand);
        }

        #endregion

        #region "Table Info"

        static string s_Table = "Common_App_Configuration";

        /// <summary>
        /// Insert and Update add their parameters in this same order, with Scope between Module and
        /// ConfigName.
        /// </summary>
        static string[] s_Columns = new string[] {
            "AppId",
            "Module",
            "Scope",
            "ConfigName",
            "ConfigValue"
            };

        /// <summary>
        /// AppId must remain first for Delete(string AppId). If Scope were added here, Select and
        /// the three-key Delete would have to send it as well.
        /// </summary>
        static string[] s_Keys = new string[] {
            "AppId",
            "Module",
            "ConfigName"
        };

        #endregion
    }
}
