/*
 * Runs parameterized select, insert, update and delete calls against the Common_App_EditionInfo
 * table through the shared TableGateway base. Each public method builds a new list of typed
 * parameters named after the columns and passes it to an inherited query or command through
 * ExecuteReader or ExecuteCommand. The table name, column list and key list reach the base class
 * only through the Table, Columns and Keys overrides, which return the static arrays below.
 * Nothing else is stored between calls, so each method call stands on its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// Internal, so only code in this assembly can use it. Every public method is virtual, so a
	/// subclass can replace any single operation.
	/// </summary>
	internal class Common_App_EditionInfoGateway : TableGateway
	{

		private static string s_Table = "Common_App_EditionInfo";

		/// <summary>
		/// Seventeen columns, in this order: the two keys, then the edition fields, then five
		/// OptionLicense/OptionStatus pairs. Insert and Update add their parameters in this same
		/// order.
		/// </summary>
		private static string[] s_Columns = new string[] { "AppId", "Alias", "Name", "Options", "License", "Status", "UpdateTime", "OptionLicense1", "OptionStatus1", "OptionLicense2", "OptionStatus2", "OptionLicense3", "OptionStatus3", "OptionLicense4", "OptionStatus4", "OptionLicense5", "OptionStatus5" };

		/// <summary>
		/// A two-column composite key. Select and the two-argument Delete bind exactly these two
		/// values, while the one-argument Delete binds only AppId, the first entry here.
		/// </summary>
		private static string[] s_Keys = new string[] { "AppId", "Alias" };

        /// <summary>
        /// Returns the shared static name, so s_Table is the one place in this class that names the
        /// table.
        /// </summary>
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
		/// Looks up one edition by its full key, sending AppId as a string of size 10 and Alias as
		/// a string of size 16. The returned IDataReader is not closed here, so the caller owns it
		/// and should dispose it once it has read the rows.
		/// </summary>
		public virtual IDataReader Select( string AppId ,  string Alias )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            paramList.Add(DatabaseFactory.CreateParameter("@Alias",  DbType.String , 16,  Alias ));
			return this.ExecuteReader( SelectByKeysQuery , paramList );
		}

		/// <summary>
		/// Writes one complete row, and none of the 17 arguments is optional. Options, License and
		/// the OptionLicense values are typed Object rather than string, yet each is bound as
		/// DbType.String, so the value the caller passes goes to the parameter unchanged by this
		/// method.
		/// </summary>
		public virtual int Insert( string AppId ,  string Alias ,  string Name ,  Object Options ,  Object License ,  short Status ,  DateTime UpdateTime ,  Object OptionLicense1 ,  short OptionStatus1 ,  Object OptionLicense2 ,  short OptionStatus2 ,  Object OptionLicense3 ,  short OptionStatus3 ,  Object OptionLicense4 ,  short OptionStatus4 ,  Object OptionLicense5 ,  short OptionStatus5 )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            paramList.Add(DatabaseFactory.CreateParameter("@Alias",  DbType.String , 16,  Alias ));
            paramList.Add(DatabaseFactory.CreateParameter("@Name",  DbType.String , 128,  Name ));
            // Options gets the same 128 length as Name, while License and each OptionLicense below
            // get 32.
            paramList.Add(DatabaseFactory.CreateParameter("@Options",  DbType.String , 128,  Options ));
            paramList.Add(DatabaseFactory.CreateParameter("@License",  DbType.String , 32,  License ));
            // Int16 parameters use the overload without a size, because a fixed-width numeric type
            // needs none.
            paramList.Add(DatabaseFactory.CreateParameter("@Status",  DbType.Int16 ,  Status ));
            // UpdateTime is a non-nullable DateTime, so a value is always bound. This method does
            // not fill in the current time itself.
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime",  DbType.DateTime ,  UpdateTime ));
            // The five option slots repeat the License/Status pattern: a string of length 32
            // followed by an Int16, numbered 1 to 5.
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
		/// Takes the same 17 arguments in the same order as Insert, including both key columns, and
		/// binds them the same way; only the command differs. A change to a column's size or type
		/// has to be made in both methods.
		/// </summary>
		public virtual int Update( string AppId ,  string Alias ,  string Name ,  Object Options ,  Object License ,  short Status ,  DateTime UpdateTime ,  Object OptionLicense1 ,  short OptionStatus1 ,  Object OptionLicense2 ,  short OptionStatus2 ,  Object OptionLicense3 ,  short OptionStatus3 ,  Object OptionLicense4 ,  short OptionStatus4 ,  Object OptionLicense5 ,  short OptionStatus5 )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            paramList.Add(DatabaseFactory.CreateParameter("@Alias",  DbType.String , 16,  Alias ));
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
		/// Binds both key values, so the call targets the row that matches AppId and Alias
		/// together.
		/// </summary>
		public virtual int Delete( string AppId ,  string Alias )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
            paramList.Add(DatabaseFactory.CreateParameter("@Alias",  DbType.String , 16,  Alias ));
			return this.ExecuteCommand( DeleteCommand , paramList );
		}

		public virtual int Delete( string AppId )
		{
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AppId",  DbType.String , 10,  AppId ));
			return this.ExecuteCommand( DeleteByFirstKeyCommand , paramList );
		}

		/// <summary>
		/// Passes no parameter list to DeleteAllCommand, so no key value narrows the call.
		/// </summary>
		public virtual int Delete()
		{
			return this.ExecuteCommand( DeleteAllCommand );
		}
	}
}
