/*
 * Reads and writes the Common_App_Menu table, which has a single MenuConfig text column alongside
 * the AppId key, through the TableGateway base. Each method binds AppId, plus MenuConfig where it
 * is needed, and runs an inherited query or command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	internal class Common_App_MenuGateway : TableGateway
	{

		private static string s_Table = "Common_App_Menu";

		private static string[] s_Columns = new string[] { "AppId", "MenuConfig" };

		/// <summary>
		/// AppId alone is the key. Because of that, Delete(AppId) uses the plain DeleteCommand, and
		/// this gateway has no first-key delete.
		/// </summary>
		private static string[] s_Keys = new string[] { "AppId" };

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
		/// Returns an open IDataReader that this method does not close, so the caller has to
		/// dispose it.
		/// </summary>
		public virtual IDataReader Select( string AppId )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
			return this.ExecuteReader( SelectByKeysQuery , paramList );
		}

		public virtual int Insert( string AppId ,  string MenuConfig )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            // MenuConfig is given a size of -1 rather than a fixed length. For SqlClient
            // parameters, -1 denotes a MAX-length value.
            paramList.Add(DatabaseFactory.CreateParameter("@MenuConfig",  DbType.String , -1,  MenuConfig ));
            return this.ExecuteCommand( InsertCommand , paramList  );
		}

		public virtual int Update( string AppId ,  string MenuConfig )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            // Uses the same -1 size as Insert, and the two methods must stay in step.
            paramList.Add(DatabaseFactory.CreateParameter("@MenuConfig",  DbType.String , -1,  MenuConfig ));
			return this.ExecuteCommand( UpdateCommand , paramList  );
		}

		public virtual int Delete( string AppId )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
			return this.ExecuteCommand( DeleteCommand , paramList );
		}

		public virtual int Delete()
		{
			// Runs DeleteAllCommand with no parameters.
			return this.ExecuteCommand( DeleteAllCommand );
		}
	}
}
