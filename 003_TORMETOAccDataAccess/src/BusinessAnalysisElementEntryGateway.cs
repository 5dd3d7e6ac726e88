/*
 * Writes rows of the BusinessAnalysisElementEntry table, or of a table named at construction,
 * through the TableGateway base. The base gets the table, the columns and an empty key list
 * through overrides. Insert and Update bind one parameter per column, in column-list order, to the
 * base's InsertCommand or UpdateCommand. Delete runs an unfiltered DELETE. Public constants give
 * other code fixed names for the table and its columns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// BusinessAnalysisElementEntryGateway
	/// </summary>
	internal class BusinessAnalysisElementEntryGateway : TableGateway
	{

		#region Constructors

		#region SQL Defines

		protected override string Table { get { return m_Table; } }
		protected override string[] Columns { get { return s_Columns; } }
		
		#endregion

		private string m_Table = "BusinessAnalysisElementEntry";
		/// <summary>
		/// This constant equals the default table name but is fixed. It still reads
		/// BusinessAnalysisElementEntry when the string constructor points m_Table at a different
		/// table.
		/// </summary>
		public new const string TableName = "BusinessAnalysisElementEntry";
		/// <summary>
		/// Each Col constant matches an entry in s_Columns. They are listed alphabetically, not in
		/// column order.
		/// </summary>
		public const string ColBuGroupId = "BuGroupId";
		public const string ColBuId = "BuId";
		public const string ColBusinessAnalysisElementId = "BusinessAnalysisElementId";
		public const string ColElement = "Element";
		public const string ColMgrId = "MgrId";


		public BusinessAnalysisElementEntryGateway() : base() { }
		/// <summary>
		/// Null or "" keep the default name, while any other string replaces it for Table.
		/// </summary>
		public BusinessAnalysisElementEntryGateway(string table) {if(!string.IsNullOrEmpty(table)){ m_Table = table;}}


		#endregion

		#region Table Defines

		/// <summary>
		/// Element is the only non-integer column. With no keys there is no Select and no keyed
		/// Delete.
		/// </summary>
		private static string[] s_Columns = { "BusinessAnalysisElementId", "MgrId", "BuGroupId", "BuId", "Element" };
		private static string[] s_Keys = { };

		protected override string[] Keys { get { return s_Keys; } }

		#endregion

		#region Basic Access Methods

		/// <summary>
		/// Inserts a new record into the BusinessAnalysisElementEntry table.
		/// </summary>
		/// <returns>The number of records inserted.</returns>
		public virtual int Insert(object businessAnalysisElementId, object mgrId, object buGroupId, object buId, object element)
		{
			// The parameters follow s_Columns order. The four ids are sent as Int32 and Element as
			// DbType.Currency, the fixed-point money type that maps to decimal. Arguments pass
			// through unchecked.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@BusinessAnalysisElementId", DbType.Int32, businessAnalysisElementId));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			parameters.Add(DatabaseFactory.CreateParameter("@Element", DbType.Currency, element));

			return this.ExecuteCommand(this.InsertCommand, parameters);
		}

		/// <summary>
		/// Updates a record in the BusinessAnalysisElementEntry table.
		/// </summary>
		/// <returns>The number of records updated.</returns>
		public virtual int Update(object businessAnalysisElementId, object mgrId, object buGroupId, object buId, object element)
		{
			// Same five parameters and types as Insert; only the base command differs.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@BusinessAnalysisElementId", DbType.Int32, businessAnalysisElementId));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			parameters.Add(DatabaseFactory.CreateParameter("@Element", DbType.Currency, element));

			return this.ExecuteCommand(this.UpdateCommand, parameters);
		}

		public virtual int Delete()
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// No WHERE clause, so every row in TableForArea is removed.
			StringBuilder queryBuilder = new StringBuilder("DELETE FROM " + this.TableForArea);

			return this.ExecuteCommand(queryBuilder, parameters);
		}
		#endregion

	}
}
