/*
 * Reads and writes rows of the AllocationCalculatedItem table, keyed by the single column Id.
 * Overrides of Table, Columns and Keys supply the TableGateway base with the table name and its
 * lists. Select, Insert and Update pass their parameters to the base's SelectByKeysQuery,
 * InsertCommand and UpdateCommand, while Delete builds its own statement against TableForArea.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.DataAccess;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	///A Table Gateway for Table: AllocationCalculatedItem
	///</summary>
	internal class AllocationCalculatedItemGateway : TableGateway
	{
		protected override string Table
		{
			get{ return m_Table;}
		}

		protected override string[] Columns
		{
			get{ return s_Columns;}
		}
		private string  m_Table = "AllocationCalculatedItem";
		/// <summary>
		/// Hides a base member of the same name. It keeps the default name even when the alias
		/// constructor has replaced m_Table.
		/// </summary>
		public new const string TableName = "AllocationCalculatedItem";

		//default constructor
		public AllocationCalculatedItemGateway()
		{
		}

		// constructor to set the table with an alias
		public AllocationCalculatedItemGateway(string table):base()
		{
			// A null or empty alias leaves the default table name in place.
			if(!String.IsNullOrEmpty(table))
				m_Table = table;
		}
			
		protected override string[] Keys
		{
			get{ return s_Keys;}
		}
		
		public virtual IDataReader Select(Int32 id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Id", DbType.Int32, id));
			return this.ExecuteReader (SelectByKeysQuery, parameters );
		}
		
		/// <summary>
		/// Code goes out as fixed-length text, and Name and Kana as variable text. Each of the
		/// three has an extra numeric argument (4, 34 and 5) next to its value. The other values
		/// are Int32, apart from UpdateTime, which is DateTime. Update repeats this list exactly,
		/// so a column change must be made in both methods.
		/// </summary>
		public virtual int Insert(object id, object code, object name, object kana, object orgId, object updateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Id", System.Data.DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Code", System.Data.DbType.StringFixedLength, 4, code));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Name", System.Data.DbType.String, 34, name));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Kana", System.Data.DbType.String, 5, kana));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "OrgId", System.Data.DbType.Int32, orgId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "UpdateTime", System.Data.DbType.DateTime, updateTime));
			// execute
			return this.ExecuteCommand(InsertCommand, parameters);
		}
		
		public virtual int Update(object id, object code, object name, object kana, object orgId, object updateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Id", System.Data.DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Code", System.Data.DbType.StringFixedLength, 4, code));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Name", System.Data.DbType.String, 34, name));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Kana", System.Data.DbType.String, 5, kana));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "OrgId", System.Data.DbType.Int32, orgId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "UpdateTime", System.Data.DbType.DateTime, updateTime));
			// execute
			return this.ExecuteCommand(UpdateCommand, parameters);
		}
			
		
		/// <summary>
		/// Removes at most one row, the one matching Id, since Id is the whole key.
		/// </summary>
		public virtual int Delete(Int32 id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>(); 
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Id", DbType.Int32, id));
			StringBuilder deleteCommand = new StringBuilder( "DELETE FROM " + TableForArea + " WHERE Id = @Id " );
			return this.ExecuteCommand (deleteCommand, parameters );
		}
		
		//Variable for declaring Table Columns
		
		private static string[] s_Columns
            = {
				"Id", 
				"Code", 
				"Name", 
				"Kana", 
				"OrgId", 
				"UpdateTime" 
			};
			
		/// <summary>
		/// Id alone is the key, matching the single parameter used in Select and Delete.
		/// </summary>
		private static string[] s_Keys 
            = { "Id" };
	}
}
