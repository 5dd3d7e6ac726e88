/*
 * Gives typed access to the Common_App_ProgramLevelPerm table by filling in the table name,
 * columns and keys that TableGateway asks for. Every public method turns its arguments into a list
 * of provider parameters and hands it to ExecuteReader or ExecuteCommand with one of the base
 * class's named statements. The key has four parts, AppId, ProgramLevel, ProgramId and PermType,
 * so Select, Update and the full Delete need all four. PermValue is the only column outside the
 * key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	internal class Common_App_ProgramLevelPermGateway : TableGateway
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
		/// Four-part key; Select and the four-argument Delete must supply every part, in this
		/// order.
		/// </summary>
		protected override string[] Keys
		{
			get{ return s_Keys;}
		}
		
		/// <summary>
		/// Returns the reader from ExecuteReader directly without reading from it, so the caller
		/// pulls the rows and deals with the reader afterwards.
		/// </summary>
		public virtual IDataReader Select(string AppId,Int32 ProgramLevel,string ProgramId,string PermType)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramLevel",System.Data.DbType.Int32,ProgramLevel));
			// ProgramId and PermType are sized 10 like AppId, while ProgramLevel is sent as a
			// plain Int32 with no size.
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramId",System.Data.DbType.String,10,ProgramId));
			parameters.Add(DatabaseFactory.CreateParameter("@PermType",System.Data.DbType.String,10,PermType));
			return ExecuteReader(SelectByKeysQuery,parameters);
		}

		/// <summary>
		/// Adds the four key parameters in s_Keys order, then PermValue, matching the column order
		/// in s_Columns.
		/// </summary>
		public virtual int Insert(string AppId,Int32 ProgramLevel,string ProgramId,string PermType,Int16 PermValue)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramLevel",System.Data.DbType.Int32,ProgramLevel));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramId",System.Data.DbType.String,10,ProgramId));
			parameters.Add(DatabaseFactory.CreateParameter("@PermType",System.Data.DbType.String,10,PermType));
			// PermValue is an Int16, so callers must narrow wider values before calling.
			parameters.Add(DatabaseFactory.CreateParameter("@PermValue",System.Data.DbType.Int16,PermValue));
			return ExecuteCommand(InsertCommand,parameters);
		}

		/// <summary>
		/// Same parameters and order as Insert; only the command run differs.
		/// </summary>
		public virtual int Update(string AppId,Int32 ProgramLevel,string ProgramId,string PermType,Int16 PermValue)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramLevel",System.Data.DbType.Int32,ProgramLevel));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramId",System.Data.DbType.String,10,ProgramId));
			parameters.Add(DatabaseFactory.CreateParameter("@PermType",System.Data.DbType.String,10,PermType));
			parameters.Add(DatabaseFactory.CreateParameter("@PermValue",System.Data.DbType.Int16,PermValue));
			return ExecuteCommand(UpdateCommand,parameters);
		}

		public virtual int Delete(string AppId,Int32 ProgramLevel,string ProgramId,string PermType)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramLevel",System.Data.DbType.Int32,ProgramLevel));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramId",System.Data.DbType.String,10,ProgramId));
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
		/// DeleteAllCommand runs with no parameters, so no key value limits it.
		/// </summary>
		public virtual int Delete()
		{
			return ExecuteCommand(DeleteAllCommand);
		}
		private static string s_Table="Common_App_ProgramLevelPerm";
		/// <summary>
		/// Both arrays are static and shared by every instance; Columns and Keys hand out these
		/// same instances.
		/// </summary>
		private static string[] s_Columns=new string[]
					{"AppId","ProgramLevel","ProgramId","PermType","PermValue"};
		private static string[] s_Keys=new string[]
					{"AppId","ProgramLevel","ProgramId","PermType"};
	}
}
