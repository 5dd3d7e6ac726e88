/*
 * Maps the Common_App_ProgramPermSchema table onto TableGateway, which gets its table name,
 * columns and three-part key from the overridden properties. Select, Insert, Update and the Delete
 * overloads each add one @-prefixed parameter per column they need and pass the list to a named
 * query or command from the base class. PermDataType is the one column outside the key and travels
 * as an Int16. No instance state is kept; every call builds its own parameter list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	internal class Common_App_ProgramPermSchemaGateway : TableGateway
	{
		protected override string Table
		{
			get{ return s_Table;}
		}
		
		protected override string[] Columns
		{
			get{ return s_Columns;}
		}
		
		/// <summary>
		/// AppId, ProgramId, PermType: the same order Select and the three-argument Delete add
		/// their parameters in.
		/// </summary>
		protected override string[] Keys
		{
			get{ return s_Keys;}
		}
		
		/// <summary>
		/// Needs every key part, so a caller cannot look up by AppId alone through this method.
		/// </summary>
		public virtual IDataReader Select(string AppId,string ProgramId,string PermType)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			// All three key values are strings of size 10; none of the parameters here differ in
			// size.
			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramId",System.Data.DbType.String,10,ProgramId));
			parameters.Add(DatabaseFactory.CreateParameter("@PermType",System.Data.DbType.String,10,PermType));
			return ExecuteReader(SelectByKeysQuery,parameters);
		}

		/// <summary>
		/// Keys go first in s_Keys order, then PermDataType, following s_Columns.
		/// </summary>
		public virtual int Insert(string AppId,string ProgramId,string PermType,Int16 PermDataType)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramId",System.Data.DbType.String,10,ProgramId));
			parameters.Add(DatabaseFactory.CreateParameter("@PermType",System.Data.DbType.String,10,PermType));
			// Int16 means callers must fit the data type code into a short before passing it in.
			parameters.Add(DatabaseFactory.CreateParameter("@PermDataType",System.Data.DbType.Int16,PermDataType));
			return ExecuteCommand(InsertCommand,parameters);
		}

		/// <summary>
		/// Same parameter list as Insert, built in the same order; UpdateCommand is the only
		/// difference.
		/// </summary>
		public virtual int Update(string AppId,string ProgramId,string PermType,Int16 PermDataType)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramId",System.Data.DbType.String,10,ProgramId));
			parameters.Add(DatabaseFactory.CreateParameter("@PermType",System.Data.DbType.String,10,PermType));
			parameters.Add(DatabaseFactory.CreateParameter("@PermDataType",System.Data.DbType.Int16,PermDataType));
			return ExecuteCommand(UpdateCommand,parameters);
		}

		public virtual int Delete(string AppId,string ProgramId,string PermType)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramId",System.Data.DbType.String,10,ProgramId));
			parameters.Add(DatabaseFactory.CreateParameter("@PermType",System.Data.DbType.String,10,PermType));
			return ExecuteCommand(DeleteCommand,parameters);
		}
		/// <summary>
		/// Only the leading key, AppId, is passed, so ProgramId and PermType are not given to
		/// DeleteByFirstKeyCommand.
		/// </summary>
		public virtual int Delete(string AppId)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			return ExecuteCommand(DeleteByFirstKeyCommand,parameters);
		}
		/// <summary>
		/// Takes no arguments and sends no parameters to DeleteAllCommand.
		/// </summary>
		public virtual int Delete()
		{
			return ExecuteCommand(DeleteAllCommand);
		}
		private static string s_Table="Common_App_ProgramPermSchema";
		/// <summary>
		/// Shared static arrays; Columns and Keys return them as they are, so a change to one
		/// element would be seen by every instance.
		/// </summary>
		private static string[] s_Columns=new string[]
					{"AppId","ProgramId","PermType","PermDataType"};
		private static string[] s_Keys=new string[]
					{"AppId","ProgramId","PermType"};
	}
}
