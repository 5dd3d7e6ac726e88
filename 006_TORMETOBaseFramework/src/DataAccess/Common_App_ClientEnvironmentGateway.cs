/*
 * Maps the Common_App_ClientEnvironment table for the TableGateway base class and exposes its
 * keyed select, insert, update and deletes as typed calls. Each public method builds a list of
 * named, sized parameters with DatabaseFactory.CreateParameter. It hands that list, with one of
 * the base class's query or command members, to ExecuteReader or ExecuteCommand. The Table,
 * Columns and Keys overrides give the base class the static table name and the column and key
 * lists kept at the bottom of the class. The key is AppId, Module, UserId and ComputerName, and
 * every method that binds these columns uses the same widths.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework.DB;
using System.Data;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// @brief 
    /// ゲートウェイクラス
    /// </summary>
    /// <remarks>
    /// クライアント環境
    /// </remarks>
    internal class Common_App_ClientEnvironmentGateway : TableGateway
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        { 
            // Read by the TableGateway base class; the value is the static s_Table, so every
            // instance targets the same table.
            get { return s_Table; }
        }
        
        /// <summary>カラム名</summary>
        protected override string[] Columns
        { 
            // Twenty-one names, listed in the same order in which Insert and Update add their
            // parameters and in which DACommonClientEnvironment.CreateFromReader reads columns by
            // position, so a reordering here has to be matched in both places.
            get { return s_Columns; }
        }
        
        /// <summary>キー列名</summary>
        protected override string[] Keys
        { 
            // The four key names; Select and the four-argument Delete bind exactly these, in this
            // order, and Delete(string) binds only the first one.
            get { return s_Keys; }
        }
        
        /// <summary>
        /// @brief 
        /// 指定キー列条件でのSELECTクエリ実行
        /// </summary>
        public virtual IDataReader Select(string AppId, string Module, string UserId, string ComputerName)
        {
            // Binds only the four key values. The widths 10, 16, 90 and 63 recur in Insert,
            // Update, Delete and in DACommonClientEnvironment.AppendWherePhrase, so a change to a
            // column width has to be made in each of those places.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
			parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			parameters.Add(DatabaseFactory.CreateParameter("@ComputerName", DbType.String, 63, ComputerName));
            
            // Nothing in this method closes the returned reader, so the caller has to dispose it.
            return ExecuteReader(SelectByKeysQuery, parameters);
        }
        
        /// <summary>
        /// @brief 
        /// INSERTコマンド実行
        /// </summary>
        public virtual int Insert(string  AppId, string  Module, string  UserId, string  ComputerName, string  Alias, string  ProgramVersion, string  PublicVersion, string  PublicRevision, object  PublicBuild, object  UpdatePatch, object  ProductName, object  ProductNumber, object  SetupType, object  InstallDate, object  InstallMode, object  Reserve1, object  Reserve2, object  Reserve3, object  Reserve4, object  Reserve5, DateTime  UpdateTime)
        {
            // One parameter per entry of s_Columns, in the same order. From PublicBuild on, the
            // arguments are typed object so that callers can pass DBNull.Value, as
            // DACommonClientEnvironment does for Reserve2 to Reserve5.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
			parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			parameters.Add(DatabaseFactory.CreateParameter("@ComputerName", DbType.String, 63, ComputerName));
			parameters.Add(DatabaseFactory.CreateParameter("@Alias", DbType.String, 16, Alias));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramVersion", DbType.String, 20, ProgramVersion));
			parameters.Add(DatabaseFactory.CreateParameter("@PublicVersion", DbType.String, 10, PublicVersion));
			parameters.Add(DatabaseFactory.CreateParameter("@PublicRevision", DbType.String, 10, PublicRevision));
			// PublicBuild through Reserve5 are still declared as DbType.String with a width,
			// whatever object the caller supplies.
			parameters.Add(DatabaseFactory.CreateParameter("@PublicBuild", DbType.String, 10, PublicBuild));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdatePatch", DbType.String, 10, UpdatePatch));
			parameters.Add(DatabaseFactory.CreateParameter("@ProductName", DbType.String, 128, ProductName));
			parameters.Add(DatabaseFactory.CreateParameter("@ProductNumber", DbType.String, 20, ProductNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@SetupType", DbType.String, 10, SetupType));
			parameters.Add(DatabaseFactory.CreateParameter("@InstallDate", DbType.String, 20, InstallDate));
			parameters.Add(DatabaseFactory.CreateParameter("@InstallMode", DbType.String, 10, InstallMode));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.String, 128, Reserve1));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.String, 128, Reserve2));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.String, 128, Reserve3));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve4", DbType.String, 128, Reserve4));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve5", DbType.String, 128, Reserve5));
			// UpdateTime goes through the DateTime overload, which takes no width.
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			
			return ExecuteCommand(InsertCommand, parameters);
        }
        
        /// <summary>
        /// @brief 
        /// UPDATEコマンド実行
        /// </summary>
        public virtual int Update(string  AppId, string  Module, string  UserId, string  ComputerName, string  Alias, string  ProgramVersion, string  PublicVersion, string  PublicRevision, object  PublicBuild, object  UpdatePatch, object  ProductName, object  ProductNumber, object  SetupType, object  InstallDate, object  InstallMode, object  Reserve1, object  Reserve2, object  Reserve3, object  Reserve4, object  Reserve5, DateTime  UpdateTime)
        {
            // Sends the same twenty-one parameters as Insert, key columns included; keep the
            // names, widths and order identical to Insert's when a column changes.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
			parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			parameters.Add(DatabaseFactory.CreateParameter("@ComputerName", DbType.String, 63, ComputerName));
			parameters.Add(DatabaseFactory.CreateParameter("@Alias", DbType.String, 16, Alias));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramVersion", DbType.String, 20, ProgramVersion));
			parameters.Add(DatabaseFactory.CreateParameter("@PublicVersion", DbType.String, 10, PublicVersion));
			parameters.Add(DatabaseFactory.CreateParameter("@PublicRevision", DbType.String, 10, PublicRevision));
			parameters.Add(DatabaseFactory.CreateParameter("@PublicBuild", DbType.String, 10, PublicBuild));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdatePatch", DbType.String, 10, UpdatePatch));
			parameters.Add(DatabaseFactory.CreateParameter("@ProductName", DbType.String, 128, ProductName));
			parameters.Add(DatabaseFactory.CreateParameter("@ProductNumber", DbType.String, 20, ProductNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@SetupType", DbType.String, 10, SetupType));
			parameters.Add(DatabaseFactory.CreateParameter("@InstallDate", DbType.String, 20, InstallDate));
			parameters.Add(DatabaseFactory.CreateParameter("@InstallMode", DbType.String, 10, InstallMode));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.String, 128, Reserve1));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.String, 128, Reserve2));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.String, 128, Reserve3));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve4", DbType.String, 128, Reserve4));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve5", DbType.String, 128, Reserve5));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			
			return ExecuteCommand(UpdateCommand, parameters);
        }
        
        /// <summary>
        /// @brief 
        /// DELETEコマンド実行
        /// </summary>
        public virtual int Delete(string  AppId, string  Module, string  UserId, string  ComputerName)
        {
            // Binds the full four-column key with the same names and widths as Select.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
			parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			parameters.Add(DatabaseFactory.CreateParameter("@ComputerName", DbType.String, 63, ComputerName));

			return ExecuteCommand(DeleteCommand, parameters);
        }

		/// <summary>
		/// @brief
		/// DELETEコマンド実行（消去キー使用）
		/// </summary>
		public virtual int Delete(string AppId)
		{
            // Binds only @AppId, the first entry of s_Keys, for DeleteByFirstKeyCommand;
            // DACommonClientEnvironment.DeleteAll calls this overload.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));

			return ExecuteCommand(DeleteByFirstKeyCommand, parameters);
		}

		/// <summary>
		/// @brief
		/// DELETEコマンド実行（全レコード削除）
		/// </summary>
		public virtual int Delete()
		{
            // Sends no parameter list, so DeleteAllCommand takes no values from the caller.
            return ExecuteCommand(DeleteAllCommand);
		}

        /// <summary>テーブル名</summary>
        private static string s_Table = "Common_App_ClientEnvironment";

        /// <summary>カラム名</summary>
        private static string[] s_Columns = new string[] { "AppId", "Module", "UserId", "ComputerName", "Alias", "ProgramVersion", "PublicVersion", "PublicRevision", "PublicBuild", "UpdatePatch", "ProductName", "ProductNumber", "SetupType", "InstallDate", "InstallMode", "Reserve1", "Reserve2", "Reserve3", "Reserve4", "Reserve5", "UpdateTime" };

        /// <summary>キー列名</summary>
        private static string[] s_Keys = new string[] { "AppId", "Module", "UserId", "ComputerName" };

    }

}
