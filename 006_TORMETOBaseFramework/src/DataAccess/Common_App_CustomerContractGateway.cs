/*
 * Maps the Common_App_CustomerContract table for TableGateway in the same way as the client
 * environment gateway, keyed by AppId, Alias and Module. Each method collects named, sized
 * parameters with DatabaseFactory.CreateParameter and passes them, with a base-class query or
 * command, to ExecuteReader or ExecuteCommand. Insert and Update carry all thirteen columns, and
 * Select and the three-argument Delete bind only the key. The remaining Delete overloads bind only
 * AppId, or nothing at all.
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
    /// お客様契約メンテナンステーブル
    /// </remarks>
    internal class Common_App_CustomerContractGateway : TableGateway
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        { 
            // Read by the TableGateway base class; all instances share the static s_Table value.
            get { return s_Table; }
        }
        
        /// <summary>カラム名</summary>
        protected override string[] Columns
        { 
            get { return s_Columns; }
        }
        
        /// <summary>キー列名</summary>
        protected override string[] Keys
        { 
            // The key here is AppId, Alias and Module, so Select and the three-argument Delete add
            // exactly these three parameters in this order.
            get { return s_Keys; }
        }
        
        /// <summary>
        /// @brief 
        /// 指定キー列条件でのSELECTクエリ実行
        /// </summary>
        public virtual IDataReader Select(string AppId, string Alias, string Module)
        {
            // AppId is sent with width 10, and Alias and Module with width 16 each; Insert, Update
            // and Delete repeat these widths.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@Alias", DbType.String, 16, Alias));
			parameters.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
			
            // The returned reader is not closed here, so the caller has to dispose it.
            return ExecuteReader(SelectByKeysQuery, parameters);
        }
        
        /// <summary>
        /// @brief 
        /// INSERTコマンド実行
        /// </summary>
        public virtual int Insert(string  AppId, string  Alias, string  Module, string  ProductNo, string  LicenseKey, short Status, short LicenseMode, DateTime  LastCheckTime, object  SerialNo, object  Tel, object  Contract, DateTime  CreateTime, DateTime  UpdateTime)
        {
            // Thirteen parameters in s_Columns order. Status and LicenseMode are short values sent
            // through the Int16 overload without a width, and the three time columns use the
            // DateTime overload.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@Alias", DbType.String, 16, Alias));
			parameters.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
			parameters.Add(DatabaseFactory.CreateParameter("@ProductNo", DbType.String, 20, ProductNo));
			parameters.Add(DatabaseFactory.CreateParameter("@LicenseKey", DbType.String, 30, LicenseKey));
				parameters.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, Status));
				parameters.Add(DatabaseFactory.CreateParameter("@LicenseMode", DbType.Int16, LicenseMode));
			parameters.Add(DatabaseFactory.CreateParameter("@LastCheckTime", DbType.DateTime, LastCheckTime));
			// SerialNo, Tel and Contract are typed object, so a caller can pass DBNull.Value as
			// well as a string.
			parameters.Add(DatabaseFactory.CreateParameter("@SerialNo", DbType.String, 20, SerialNo));
			parameters.Add(DatabaseFactory.CreateParameter("@Tel", DbType.String, 20, Tel));
			// Contract is the one column sent with -1 as its width instead of a positive length.
			parameters.Add(DatabaseFactory.CreateParameter("@Contract", DbType.String, -1, Contract));
			parameters.Add(DatabaseFactory.CreateParameter("@CreateTime", DbType.DateTime, CreateTime));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			
			return ExecuteCommand(InsertCommand, parameters);
        }
        
        /// <summary>
        /// @brief 
        /// UPDATEコマンド実行
        /// </summary>
        public virtual int Update(string  AppId, string  Alias, string  Module, string  ProductNo, string  LicenseKey, short Status, short LicenseMode, DateTime  LastCheckTime, object  SerialNo, object  Tel, object  Contract, DateTime  CreateTime, DateTime  UpdateTime)
        {
            // Same names, types, widths and order as Insert, CreateTime included; keep the two
            // lists identical when a column changes.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@Alias", DbType.String, 16, Alias));
			parameters.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));
			parameters.Add(DatabaseFactory.CreateParameter("@ProductNo", DbType.String, 20, ProductNo));
			parameters.Add(DatabaseFactory.CreateParameter("@LicenseKey", DbType.String, 30, LicenseKey));
				parameters.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, Status));
				parameters.Add(DatabaseFactory.CreateParameter("@LicenseMode", DbType.Int16, LicenseMode));
			parameters.Add(DatabaseFactory.CreateParameter("@LastCheckTime", DbType.DateTime, LastCheckTime));
			parameters.Add(DatabaseFactory.CreateParameter("@SerialNo", DbType.String, 20, SerialNo));
			parameters.Add(DatabaseFactory.CreateParameter("@Tel", DbType.String, 20, Tel));
			parameters.Add(DatabaseFactory.CreateParameter("@Contract", DbType.String, -1, Contract));
			parameters.Add(DatabaseFactory.CreateParameter("@CreateTime", DbType.DateTime, CreateTime));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			
			return ExecuteCommand(UpdateCommand, parameters);
        }
        
        /// <summary>
        /// @brief 
        /// DELETEコマンド実行
        /// </summary>
        public virtual int Delete(string  AppId, string  Alias, string  Module)
        {
            // Binds the full three-column key with the same widths as Select.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@Alias", DbType.String, 16, Alias));
			parameters.Add(DatabaseFactory.CreateParameter("@Module", DbType.String, 16, Module));

			return ExecuteCommand(DeleteCommand, parameters);
        }

		/// <summary>
		/// @brief
		/// DELETEコマンド実行（消去キー使用）
		/// </summary>
		public virtual int Delete(string AppId)
		{
            // Binds only @AppId, the first entry of s_Keys, for DeleteByFirstKeyCommand.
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
            // No parameters are sent with DeleteAllCommand.
            return ExecuteCommand(DeleteAllCommand);
		}

        /// <summary>テーブル名</summary>
        private static string s_Table = "Common_App_CustomerContract";

        /// <summary>カラム名</summary>
        private static string[] s_Columns = new string[] { "AppId", "Alias", "Module", "ProductNo", "LicenseKey", "Status", "LicenseMode", "LastCheckTime", "SerialNo", "Tel", "Contract", "CreateTime", "UpdateTime" };

        /// <summary>キー列名</summary>
        private static string[] s_Keys = new string[] { "AppId", "Alias", "Module" };

    }

}
