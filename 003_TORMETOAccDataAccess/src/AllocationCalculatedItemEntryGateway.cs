/*
 * Reads and writes rows of the AllocationCalculatedItemEntry table, where each row is identified
 * by the pair AllocationCalculatedItemId and LineNumber. Overrides of Table, Columns and Keys give
 * the TableGateway base the table name, the column list and the key list. Select, Insert and
 * Update hand their parameter lists to the base's SelectByKeysQuery, InsertCommand and
 * UpdateCommand. The two Delete overloads write their own statements against TableForArea: one
 * removes a single line and the other removes every line of an item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.DataAccess;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	///A Table Gateway for Table: AllocationCalculatedItemEntry
	///</summary>
	internal class AllocationCalculatedItemEntryGateway : TableGateway
	{
        public virtual int Delete(int allocationCalculatedItemId)
        {
            ArrayList paramList = new ArrayList();
            paramList.Add(DatabaseFactory.CreateParameter("@AllocationCalculatedItemId", allocationCalculatedItemId));
            StringBuilder deleteCommand = new StringBuilder();
            deleteCommand.AppendFormat("DELETE FROM {0} WHERE AllocationCalculatedItemId = @AllocationCalculatedItemId", TableForArea);

            return ExecuteCommand(deleteCommand, paramList);
        }
		
		protected override string Table
		{
			get{ return m_Table;}
		}

		protected override string[] Columns
		{
			get{ return s_Columns;}
		}
		private string  m_Table = "AllocationCalculatedItemEntry";
		/// <summary>
		/// Hides a base member of the same name. It stays fixed even when the alias constructor
		/// replaces m_Table, so code that reads TableName does not see the alias.
		/// </summary>
		public new const string TableName = "AllocationCalculatedItemEntry";

		//default constructor
		public AllocationCalculatedItemEntryGateway()
		{
		}

		// constructor to set the table with an alias
		public AllocationCalculatedItemEntryGateway(string table):base()
		{
			// A null or empty alias keeps the default table name.
			if(!String.IsNullOrEmpty(table))
				m_Table = table;
		}
			
		protected override string[] Keys
		{
			get{ return s_Keys;}
		}
		
		/// <summary>
		/// Both parts of the composite key must be given, and the parameter names match the two
		/// entries of s_Keys.
		/// </summary>
		public virtual IDataReader Select(Int32 allocationCalculatedItemId, Int32 lineNumber)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@" + "AllocationCalculatedItemId", DbType.Int32, allocationCalculatedItemId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "LineNumber", DbType.Int32, lineNumber));
			return this.ExecuteReader (SelectByKeysQuery, parameters );
		}
		
		/// <summary>
		/// The values are typed object, and each one is paired here with an explicit DbType.
		/// MarkType goes out as Int16 and the other three as Int32. Update below builds the same
		/// four parameters in the same order, so a column change has to be made in both methods.
		/// </summary>
		public virtual int Insert(object allocationCalculatedItemId, object lineNumber, object kmkId, object markType)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@" + "AllocationCalculatedItemId", System.Data.DbType.Int32, allocationCalculatedItemId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "LineNumber", System.Data.DbType.Int32, lineNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "KmkId", System.Data.DbType.Int32, kmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "MarkType", System.Data.DbType.Int16, markType));
			// execute
			return this.ExecuteCommand(InsertCommand, parameters);
		}
		
		public virtual int Update(object allocationCalculatedItemId, object lineNumber, object kmkId, object markType)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@" + "AllocationCalculatedItemId", System.Data.DbType.Int32, allocationCalculatedItemId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "LineNumber", System.Data.DbType.Int32, lineNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "KmkId", System.Data.DbType.Int32, kmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "MarkType", System.Data.DbType.Int16, markType));
			// execute
			return this.ExecuteCommand(UpdateCommand, parameters);
		}
			
		
		/// <summary>
		/// Deletes exactly one line because both key columns are matched, unlike the
		/// single-argument overload above.
		/// </summary>
		public virtual int Delete(Int32 allocationCalculatedItemId, Int32 lineNumber)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>(); 
			parameters.Add(DatabaseFactory.CreateParameter("@" + "AllocationCalculatedItemId", DbType.Int32, allocationCalculatedItemId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "LineNumber", DbType.Int32, lineNumber));
			StringBuilder deleteCommand = new StringBuilder( "DELETE FROM " + TableForArea + " WHERE AllocationCalculatedItemId = @AllocationCalculatedItemId AND LineNumber = @LineNumber " );
			return this.ExecuteCommand (deleteCommand, parameters );
		}
		
		//Variable for declaring Table Columns
		
		private static string[] s_Columns
            = {
				"AllocationCalculatedItemId", 
				"LineNumber", 
				"KmkId", 
				"MarkType" 
			};
			
		/// <summary>
		/// The composite key, matching the first two entries of s_Columns and the parameters built
		/// in Select and in this two-argument Delete.
		/// </summary>
		private static string[] s_Keys 
            = { "AllocationCalculatedItemId", "LineNumber" };
	}
}
