/*
 * Handles rows of the Common_App_ProgramPermType table by supplying its name, four columns and
 * two-part key to TableGateway. Each public method turns its arguments into @-prefixed provider
 * parameters and runs one of the base class's named queries or commands, returning the reader or
 * integer that comes back. Name and OrderNumber are the only columns outside the key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	internal class Common_App_ProgramPermTypeGateway : TableGateway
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
		/// AppId then PermType; Select and the two-argument Delete add their parameters in this
		/// same order.
		/// </summary>
		protected override string[] Keys
		{
			get{ return s_Keys;}
		}
		
		/// <summary>
		/// The reader is handed back unread; reading it and dealing with it afterwards falls to the
		/// caller.
		/// </summary>
		public virtual IDataReader Select(string AppId,string PermType)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@PermType",System.Data.DbType.String,10,PermType));
			return ExecuteReader(SelectByKeysQuery,parameters);
		}

		/// <summary>
		/// Parameters follow s_Columns order: the two keys, Name as a string of size 20, then
		/// OrderNumber as an Int16.
		/// </summary>
		public virtual int Insert(string AppId,string PermType,string Name,Int16 OrderNumber)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@PermType",System.Data.DbType.String,10,PermType));
			parameters.Add(DatabaseFactory.CreateParameter("@Name",System.Data.DbType.String,20,Name));
			parameters.Add(DatabaseFactory.CreateParameter("@OrderNumber",System.Data.DbType.Int16,OrderNumber));
			return ExecuteCommand(InsertCommand,parameters);
		}

		/// <summary>
		/// Builds exactly the parameter list Insert does and differs only in running UpdateCommand.
		/// </summary>
		public virtual int Update(string AppId,string PermType,string Name,Int16 OrderNumber)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@PermType",System.Data.DbType.String,10,PermType));
			parameters.Add(DatabaseFactory.CreateParameter("@Name",System.Data.DbType.String,20,Name));
			parameters.Add(DatabaseFactory.CreateParameter("@OrderNumber",System.Data.DbType.Int16,OrderNumber));
			return ExecuteCommand(UpdateCommand,parameters);
		}

		public virtual int Delete(string AppId,string PermType)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@PermType",System.Data.DbType.String,10,PermType));
			return ExecuteCommand(DeleteCommand,parameters);
		}
		public virtual int Delete(string AppId)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			return ExecuteCommand(DeleteByFirstKeyCommand,parameters);
		}
		/// <summary>
		/// No parameters are sent, so DeleteAllCommand runs with no key values.
		/// </summary>
		public virtual int Delete()
		{
			return ExecuteCommand(DeleteAllCommand);
		}
		private static string s_Table="Common_App_ProgramPermType";
		/// <summary>
		/// Static and shared by every instance; Columns hands out this array itself, so editing one
		/// of its elements affects every gateway of this type.
		/// </summary>
		private static string[] s_Columns=new string[]
					{"AppId","PermType","Name","OrderNumber"};
		private static string[] s_Keys=new string[]
					{"AppId","PermType"};
	}
}
