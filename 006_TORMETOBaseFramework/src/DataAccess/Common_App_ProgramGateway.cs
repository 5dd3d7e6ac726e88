/*
 * Runs parameterized select, insert, update and delete calls against the Common_App_Program table
 * through the TableGateway base. Every public method builds a new parameter list and passes it to
 * an inherited query or command, while the base class learns the table and its columns and keys
 * from the overrides below.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	internal class Common_App_ProgramGateway : TableGateway
	{

		private static string s_Table = "Common_App_Program";

		/// <summary>
		/// Five columns, of which only AppId and ProgramId are keys. UnitId, ProgramName and
		/// TargetType are plain fields.
		/// </summary>
		private static string[] s_Columns = new string[] { "AppId", "UnitId", "ProgramId", "ProgramName", "TargetType" };

		/// <summary>
		/// The key pair skips over UnitId, so the key order differs from the column order:
		/// ProgramId is third in s_Columns but second here.
		/// </summary>
		private static string[] s_Keys = new string[] { "AppId", "ProgramId" };

        protected override string Table
		{
			get
			{
				return s_Table;
			}
		}

        protected override string[] Columns
		{
			get
			{
				return s_Columns;
			}
		}

	    protected override string[] Keys
		{
			get
			{
				return s_Keys;
			}
		}

		/// <summary>
		/// Binds AppId and ProgramId, both strings of size 10. The reader is returned open for the
		/// caller to dispose.
		/// </summary>
		public virtual IDataReader Select( string AppId ,  string ProgramId )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            paramList.Add(DatabaseFactory.CreateParameter("@ProgramId",  DbType.String , 10,  ProgramId ));
			return this.ExecuteReader( SelectByKeysQuery , paramList );
		}

		/// <summary>
		/// Parameters follow the s_Columns order, so ProgramId is bound third even though it is a
		/// key. UnitId and ProgramId share length 10, and ProgramName allows 128.
		/// </summary>
		public virtual int Insert( string AppId ,  string UnitId ,  string ProgramId ,  string ProgramName ,  short TargetType )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            paramList.Add(DatabaseFactory.CreateParameter("@UnitId",  DbType.String , 10,  UnitId ));
            paramList.Add(DatabaseFactory.CreateParameter("@ProgramId",  DbType.String , 10,  ProgramId ));
            paramList.Add(DatabaseFactory.CreateParameter("@ProgramName",  DbType.String , 128,  ProgramName ));
            // TargetType is an Int16 with no size argument.
            paramList.Add(DatabaseFactory.CreateParameter("@TargetType",  DbType.Int16 ,  TargetType ));
            return this.ExecuteCommand( InsertCommand , paramList  );
		}

		/// <summary>
		/// Takes the same arguments as Insert and binds them identically, with only UpdateCommand
		/// differing. UnitId is bound like any other field because it is not in s_Keys.
		/// </summary>
		public virtual int Update( string AppId ,  string UnitId ,  string ProgramId ,  string ProgramName ,  short TargetType )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            paramList.Add(DatabaseFactory.CreateParameter("@UnitId",  DbType.String , 10,  UnitId ));
            paramList.Add(DatabaseFactory.CreateParameter("@ProgramId",  DbType.String , 10,  ProgramId ));
            paramList.Add(DatabaseFactory.CreateParameter("@ProgramName",  DbType.String , 128,  ProgramName ));
            paramList.Add(DatabaseFactory.CreateParameter("@TargetType",  DbType.Int16 ,  TargetType ));
			return this.ExecuteCommand( UpdateCommand , paramList  );
		}

		/// <summary>
		/// Binds both key values for DeleteCommand.
		/// </summary>
		public virtual int Delete( string AppId ,  string ProgramId )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            paramList.Add(DatabaseFactory.CreateParameter("@ProgramId",  DbType.String , 10,  ProgramId ));
			return this.ExecuteCommand( DeleteCommand , paramList );
		}

		public virtual int Delete( string AppId )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
			return this.ExecuteCommand( DeleteByFirstKeyCommand , paramList );
		}

		/// <summary>
		/// Runs DeleteAllCommand with no parameters.
		/// </summary>
		public virtual int Delete()
		{
			return this.ExecuteCommand( DeleteAllCommand );
		}
	}
}
