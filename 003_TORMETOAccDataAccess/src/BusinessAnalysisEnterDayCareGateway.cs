using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// BusinessAnalysisEnterDayCareGateway
	/// </summary>
	internal class BusinessAnalysisEnterDayCareGateway : TableGateway
	{

		#region Constructors

		#region SQL Defines

		/// <summary>
		/// The table name comes from the instance field, so the default can be replaced per
		/// gateway.
		/// </summary>
		protected override string Table { get { return m_Table; } }
		protected override string[] Columns { get { return s_Columns; } }
		
		#endregion

		private string m_Table = "BusinessAnalysisEnterDayCare";


		public BusinessAnalysisEnterDayCareGateway() : base() { }
		/// <summary>
		/// A null or empty table argument leaves the default name in place.
		/// </summary>
		public BusinessAnalysisEnterDayCareGateway(string table) {if(!string.IsNullOrEmpty(table)){ m_Table = table;}}


		#endregion

		#region Table Defines

		private static string[] s_Columns = { "MgrId", "BuId", "EnterDayCare" };
		/// <summary>
		/// MgrId and BuId together form the key, so a row is unique per pair; Select, Update and
		/// Delete need both values.
		/// </summary>
		private static string[] s_Keys = { "MgrId", "BuId" };

		protected override string[] Keys { get { return s_Keys; } }

		#endregion

		#region Basic Access Methods

		/// <summary>
		/// Select records from the BusinessAnalysisEnterDayCare table by a primary keys and returns a selected the record.
		/// </summary>
		/// <returns> A Record was selected</returns>
		public virtual IDataReader Select(int mgrId, int buId)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			// Both key parameters must be present, in key order, for the select-by-keys query to
			// bind.
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));

			// The caller owns the returned reader and must close it.
			return this.ExecuteReader(this.SelectByKeysQuery, parameters);
		}
			
		/// <summary>
		/// Inserts a new record into the BusinessAnalysisEnterDayCare table.
		/// </summary>
		/// <returns>The number of records inserted.</returns>
		public virtual int Insert(object mgrId, object buId, object enterDayCare)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			// EnterDayCare is stored as a 16-bit integer flag.
			parameters.Add(DatabaseFactory.CreateParameter("@EnterDayCare", DbType.Int16, enterDayCare));

			return this.ExecuteCommand(this.InsertCommand, parameters);
		}

		/// <summary>
		/// Updates a record in the BusinessAnalysisEnterDayCare table.
		/// </summary>
		/// <returns>The number of records updated.</returns>
		public virtual int Update(object mgrId, object buId, object enterDayCare)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			parameters.Add(DatabaseFactory.CreateParameter("@EnterDayCare", DbType.Int16, enterDayCare));

			// Returns 0 when the (MgrId, BuId) pair does not exist; this method does not insert in
			// that case.
			return this.ExecuteCommand(this.UpdateCommand, parameters);
		}

		/// <summary>
		/// Deletes records from the BusinessAnalysisEnterDayCare table by a primary key.
		/// </summary>
		/// <returns>The number of records deleted.</returns>
		public virtual int Delete(int mgrId, int buId)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));

			// Both conditions are required; dropping either would delete every row for that
			// manager or business unit.
			StringBuilder queryBuilder = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE MgrId = @MgrId AND BuId = @BuId " );

			return this.ExecuteCommand(queryBuilder, parameters);
		}

		#endregion
	}
}
