/*
 * Runs parameterized select, insert, update and delete calls against the Common_App_ModuleInfo
 * table through the TableGateway base. The layout matches the edition table plus a third key
 * column, Module. Each public method builds a new parameter list named after the columns and hands
 * it to an inherited query or command. The table, column and key lists are exposed to the base
 * only through the Table, Columns and Keys overrides. No state is kept between calls apart from
 * the static arrays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// Internal to this assembly, with every public method virtual so that a subclass can override
	/// any one operation.
	/// </summary>
	internal class Common_App_ModuleInfoGateway : TableGateway
	{

		private static string s_Table = "Common_App_ModuleInfo";

		/// <summary>
		/// Eighteen columns: the three key columns, then the same edition-style fields, then five
		/// OptionLicense/OptionStatus pairs. Insert and Update bind their parameters in this order.
		/// </summary>
		private static string[] s_Columns = new string[] { "AppId", "Alias", "Module", "Name", "Options", "License", "Status", "UpdateTime", "OptionLicense1", "OptionStatus1", "OptionLicense2", "OptionStatus2", "OptionLicense3", "OptionStatus3", "OptionLicense4", "OptionStatus4", "OptionLicense5", "OptionStatus5" };

		/// <summary>
		/// A three-part key. Select and the three-argument Delete bind all three values, while the
		/// one-argument Delete binds only AppId, the first entry.
		/// </summary>
		private static string[] s_Keys = new string[] { "AppId", "Alias", "Module" };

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
		/// Fetches one module row by its full key. The returned IDataReader is left open, so the
		/// caller is responsible for disposing it.
		/// </summary>
		public virtual IDataReader Select( string AppId ,  string Alias ,  string Module )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            paramList.Add(DatabaseFactory.CreateParameter("@Alias",  DbType.String , 16,  Alias ));
            // Module uses the same size, 16, as Alias. AppId stays at 10.
            paramList.Add(DatabaseFactory.CreateParameter("@Module",  DbType.String , 16,  Module ));
			return this.ExecuteReader( SelectByKeysQuery , paramList );
		}

		/// <summary>
		/// Writes a full row from 18 required arguments. Options, License and the OptionLicense
		/// values are typed Object but bound as DbType.String with fixed lengths, so this method
		/// passes whatever the caller supplies straight into the parameter.
		/// </summary>
		public virtual int Insert( string AppId ,  string Alias ,  string Module ,  string Name ,  Object Options ,  Object License ,  short Status ,  DateTime UpdateTime ,  Object OptionLicense1 ,  short OptionStatus1 ,  Object OptionLicense2 ,  short OptionStatus2 ,  Object OptionLicense3 ,  short OptionStatus3 ,  Object OptionLicense4 ,  short OptionStatus4 ,  Object OptionLicense5 ,  short OptionStatus5 )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            paramList.Add(DatabaseFactory.CreateParameter("@Alias",  DbType.String , 16,  Alias ));
            paramList.Add(DatabaseFactory.CreateParameter("@Module",  DbType.String , 16,  Module ));
            // Name and Options use length 128, and License uses length 32.
            paramList.Add(DatabaseFactory.CreateParameter("@Name",  DbType.String , 128,  Name ));
            paramList.Add(DatabaseFactory.CreateParameter("@Options",  DbType.String , 128,  Options ));
            paramList.Add(DatabaseFactory.CreateParameter("@License",  DbType.String , 32,  License ));
            // Int16 status values are created without a size, because the numeric type fixes their
            // width.
            paramList.Add(DatabaseFactory.CreateParameter("@Status",  DbType.Int16 ,  Status ));
            // DateTime is non-nullable, so an update time is always sent, and it comes from the
            // caller rather than from this method.
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime",  DbType.DateTime ,  UpdateTime ));
            // Five numbered option slots follow, each a string of length 32 paired with an Int16
            // status.
            paramList.Add(DatabaseFactory.CreateParameter("@OptionLicense1",  DbType.String , 32,  OptionLicense1 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionStatus1",  DbType.Int16 ,  OptionStatus1 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionLicense2",  DbType.String , 32,  OptionLicense2 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionStatus2",  DbType.Int16 ,  OptionStatus2 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionLicense3",  DbType.String , 32,  OptionLicense3 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionStatus3",  DbType.Int16 ,  OptionStatus3 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionLicense4",  DbType.String , 32,  OptionLicense4 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionStatus4",  DbType.Int16 ,  OptionStatus4 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionLicense5",  DbType.String , 32,  OptionLicense5 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionStatus5",  DbType.Int16 ,  OptionStatus5 ));
            return this.ExecuteCommand( InsertCommand , paramList  );
		}

		/// <summary>
		/// Mirrors Insert argument for argument, key columns included, and differs only in running
		/// UpdateCommand. Any change to a size or DbType must be repeated in both methods to keep
		/// them in step.
		/// </summary>
		public virtual int Update( string AppId ,  string Alias ,  string Module ,  string Name ,  Object Options ,  Object License ,  short Status ,  DateTime UpdateTime ,  Object OptionLicense1 ,  short OptionStatus1 ,  Object OptionLicense2 ,  short OptionStatus2 ,  Object OptionLicense3 ,  short OptionStatus3 ,  Object OptionLicense4 ,  short OptionStatus4 ,  Object OptionLicense5 ,  short OptionStatus5 )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            paramList.Add(DatabaseFactory.CreateParameter("@Alias",  DbType.String , 16,  Alias ));
            paramList.Add(DatabaseFactory.CreateParameter("@Module",  DbType.String , 16,  Module ));
            paramList.Add(DatabaseFactory.CreateParameter("@Name",  DbType.String , 128,  Name ));
            paramList.Add(DatabaseFactory.CreateParameter("@Options",  DbType.String , 128,  Options ));
            paramList.Add(DatabaseFactory.CreateParameter("@License",  DbType.String , 32,  License ));
            paramList.Add(DatabaseFactory.CreateParameter("@Status",  DbType.Int16 ,  Status ));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime",  DbType.DateTime ,  UpdateTime ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionLicense1",  DbType.String , 32,  OptionLicense1 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionStatus1",  DbType.Int16 ,  OptionStatus1 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionLicense2",  DbType.String , 32,  OptionLicense2 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionStatus2",  DbType.Int16 ,  OptionStatus2 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionLicense3",  DbType.String , 32,  OptionLicense3 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionStatus3",  DbType.Int16 ,  OptionStatus3 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionLicense4",  DbType.String , 32,  OptionLicense4 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionStatus4",  DbType.Int16 ,  OptionStatus4 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionLicense5",  DbType.String , 32,  OptionLicense5 ));
            paramList.Add(DatabaseFactory.CreateParameter("@OptionStatus5",  DbType.Int16 ,  OptionStatus5 ));
			return this.ExecuteCommand( UpdateCommand , paramList  );
		}

		/// <summary>
		/// Binds the full three-part key for DeleteCommand.
		/// </summary>
		public virtual int Delete( string AppId ,  string Alias ,  string Module )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            paramList.Add(DatabaseFactory.CreateParameter("@Alias",  DbType.String , 16,  Alias ));
            paramList.Add(DatabaseFactory.CreateParameter("@Module",  DbType.String , 16,  Module ));
			return this.ExecuteCommand( DeleteCommand , paramList );
		}

		public virtual int Delete( string AppId )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
			return this.ExecuteCommand( DeleteByFirstKeyCommand , paramList );
		}

		/// <summary>
		/// Calls DeleteAllCommand without any parameter list.
		/// </summary>
		public virtual int Delete()
		{
			return this.ExecuteCommand( DeleteAllCommand );
		}
	}
}
