/*
 * Writes rows of the AnalysisPatternEntry table, or of a table named at construction, through the
 * TableGateway base. The table name, column list and an empty key list reach the base through
 * overrides. Insert and Update build one typed parameter per column and run the base's
 * InsertCommand or UpdateCommand. Because there are no keys, the class offers no select or keyed
 * delete, and Delete empties the whole table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// AnalysisPatternEntryGateway
	/// </summary>
	internal class AnalysisPatternEntryGateway : TableGateway
	{

		#region Constructors

		#region SQL Defines

		protected override string Table { get { return m_Table; } }
		protected override string[] Columns { get { return s_Columns; } }
		
		#endregion

		private string m_Table = "AnalysisPatternEntry";


		public AnalysisPatternEntryGateway() : base() { }
		/// <summary>
		/// The field initializer has already set m_Table when this body runs, so null or "" keep
		/// AnalysisPatternEntry. A non-empty name such as "Work" makes Table return Work.
		/// </summary>
		public AnalysisPatternEntryGateway(string table) {if(!string.IsNullOrEmpty(table)){ m_Table = table;}}


		#endregion

		#region Table Defines

		/// <summary>
		/// Insert and Update add their parameters in this same order, each named after its column
		/// with an @ prefix. Adding, removing or renaming a column here means changing both methods
		/// to match.
		/// </summary>
		private static string[] s_Columns = { "PatternId", "OutputNumber", "Type", "UpperMgrId", "UpperMgrGroupId", "MgrId", "MgrGroupId", "BuId", "BuGroupId", "ExpandLowRank" };
		/// <summary>
		/// The key list is empty, so this gateway has no Select and no Delete(key) like the keyed
		/// gateways.
		/// </summary>
		private static string[] s_Keys = { };

		protected override string[] Keys { get { return s_Keys; } }

		#endregion

		#region Basic Access Methods

		/// <summary>
		/// Inserts a new record into the AnalysisPatternEntry table.
		/// </summary>
		/// <returns>The number of records inserted.</returns>
		public virtual int Insert(object patternId, object outputNumber, object type, object upperMgrId, object upperMgrGroupId, object mgrId, object mgrGroupId, object buId, object buGroupId, object expandLowRank)
		{
			// Every column in s_Columns gets one parameter. Type and ExpandLowRank are sent as
			// Int16 and the other eight as Int32. The object arguments are handed to
			// CreateParameter as given; nothing here checks or converts them.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@PatternId", DbType.Int32, patternId));
			parameters.Add(DatabaseFactory.CreateParameter("@OutputNumber", DbType.Int32, outputNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
			parameters.Add(DatabaseFactory.CreateParameter("@UpperMgrId", DbType.Int32, upperMgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@UpperMgrGroupId", DbType.Int32, upperMgrGroupId));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrGroupId", DbType.Int32, mgrGroupId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
			parameters.Add(DatabaseFactory.CreateParameter("@ExpandLowRank", DbType.Int16, expandLowRank));

			return this.ExecuteCommand(this.InsertCommand, parameters);
		}

		/// <summary>
		/// Updates a record in the AnalysisPatternEntry table.
		/// </summary>
		/// <returns>The number of records updated.</returns>
		public virtual int Update(object patternId, object outputNumber, object type, object upperMgrId, object upperMgrGroupId, object mgrId, object mgrGroupId, object buId, object buGroupId, object expandLowRank)
		{
			// Builds the same ten parameters as Insert, with the same order and types, and only
			// the command differs. Keep the two lists in step.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@PatternId", DbType.Int32, patternId));
			parameters.Add(DatabaseFactory.CreateParameter("@OutputNumber", DbType.Int32, outputNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
			parameters.Add(DatabaseFactory.CreateParameter("@UpperMgrId", DbType.Int32, upperMgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@UpperMgrGroupId", DbType.Int32, upperMgrGroupId));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrGroupId", DbType.Int32, mgrGroupId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
			parameters.Add(DatabaseFactory.CreateParameter("@ExpandLowRank", DbType.Int16, expandLowRank));

			return this.ExecuteCommand(this.UpdateCommand, parameters);
		}

		public virtual int Delete()
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// With no WHERE clause this removes every row of TableForArea, which is the name used
			// here instead of Table. The empty list only fills ExecuteCommand's parameter
			// argument.
			StringBuilder queryBuilder = new StringBuilder("DELETE FROM " + this.TableForArea);

			return this.ExecuteCommand(queryBuilder, parameters);
		}
		#endregion

	}
}
