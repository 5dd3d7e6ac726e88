/*
 * Reads and writes rows of the Common_App_ProgramLevel table through the TableGateway base class.
 * The three overridden properties give the base class the table name, the column list and the
 * two-column key. Each public method packs its arguments into a fresh list of provider parameters
 * and runs one of the base class's named queries or commands. Apart from the static name arrays,
 * nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	internal class Common_App_ProgramLevelGateway : TableGateway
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
		/// AppId then ProgramLevel: the same pair, in the same order, that Select and the
		/// two-argument Delete pass as parameters.
		/// </summary>
		protected override string[] Keys
		{
			get{ return s_Keys;}
		}
		
		public virtual IDataReader Select(string AppId,Int32 ProgramLevel)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			// Ids go as strings of size 10 and Name below as size 20; each parameter name is its
			// column name from s_Columns with an @ prefix.
			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramLevel",System.Data.DbType.Int32,ProgramLevel));
			return ExecuteReader(SelectByKeysQuery,parameters);
		}

		/// <summary>
		/// Parameters follow s_Columns order, keys first, so every column gets a value; UpdateTime
		/// comes from the caller and is not set here.
		/// </summary>
		public virtual int Insert(string AppId,Int32 ProgramLevel,string Name,DateTime UpdateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramLevel",System.Data.DbType.Int32,ProgramLevel));
			parameters.Add(DatabaseFactory.CreateParameter("@Name",System.Data.DbType.String,20,Name));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime",System.Data.DbType.DateTime,UpdateTime));
			return ExecuteCommand(InsertCommand,parameters);
		}

		/// <summary>
		/// Sends the same four parameters, in the same order, as Insert; only the command run
		/// differs.
		/// </summary>
		public virtual int Update(string AppId,Int32 ProgramLevel,string Name,DateTime UpdateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramLevel",System.Data.DbType.Int32,ProgramLevel));
			parameters.Add(DatabaseFactory.CreateParameter("@Name",System.Data.DbType.String,20,Name));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime",System.Data.DbType.DateTime,UpdateTime));
			return ExecuteCommand(UpdateCommand,parameters);
		}

		public virtual int Delete(string AppId,Int32 ProgramLevel)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@ProgramLevel",System.Data.DbType.Int32,ProgramLevel));
			return ExecuteCommand(DeleteCommand,parameters);
		}
		public virtual int Delete(string AppId)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@AppId",System.Data.DbType.String,10,AppId));
			return ExecuteCommand(DeleteByFirstKeyCommand,parameters);
		}
		/// <summary>
		/// Runs DeleteAllCommand with no parameters at all, so nothing in this method limits which
		/// rows it reaches.
		/// </summary>
		public virtual int Delete()
		{
			return ExecuteCommand(DeleteAllCommand);
		}
		private static string s_Table="Common_App_ProgramLevel";
		/// <summary>
		/// Columns returns this same array instance every time, so changing one of its elements
		/// would change it for every instance of this gateway.
		/// </summary>
		private static string[] s_Columns=new string[]
					{"AppId","ProgramLevel","Name","UpdateTime"};
		private static string[] s_Keys=new string[]
					{"AppId","ProgramLevel"};
	}
}
