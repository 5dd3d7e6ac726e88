/*
 * Maps the MonthRange table for TableGateway, with eight numeric columns and the key Id. Besides
 * the keyed Select, Insert, Update and Delete, it has a parameterless Delete that empties the
 * table. Every write passes @-prefixed parameters named after the columns, and inserts and updates
 * use the base class commands.
 */
using TORMETO.BaseFramework.DB;
using System.Data;
using System.Collections.Generic;


namespace TORMETO.Acc.DataAccess {
    #region MonthRangeGateway
	internal class MonthRangeGateway : TableGateway {
		/// <summary>
		/// Deletes all rows of TableForArea: the SQL has no WHERE clause and the parameter list
		/// stays empty. Delete(int), further down, removes matching Ids instead.
		/// </summary>
		public virtual int Delete() {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			System.Text.StringBuilder sql = new System.Text.StringBuilder(
					"DELETE FROM " + TableForArea);

			return ExecuteCommand(sql, param);
		}
		protected override string Table {
			get { return m_Table; }
		}
		
		protected override string[] Columns {
			get { return s_Columns; }
		}
		
		private string m_Table = "MonthRange";
		
		public MonthRangeGateway() : base() {
		}
		
		/// <summary>
		/// A null or empty argument keeps MonthRange as the table.
		/// </summary>
		public MonthRangeGateway(string table) : base() {
			if (!string.IsNullOrEmpty(table)) {
				this.m_Table = table;
			}
		}

		/// <summary>
		/// FromDate and ToDate sit beside Month and OrderNumber as integer columns in this gateway.
		/// </summary>
		private static string[] s_Columns = 
				{"Id", "Month", "FromDate", "ToDate", "QuarterMode", "HalfMode", "State", "OrderNumber"};

		protected override string[] Keys {
			get { return s_Keys; }
		}

		private static string[] s_Keys = 
				{"Id"};

		public virtual IDataReader Select(int id) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			
			return ExecuteReader(SelectByKeysQuery, param);
		}

		/// <summary>
		/// FromDate and ToDate are declared as Int32 parameters, not DbType.DateTime. QuarterMode,
		/// HalfMode and State are Int16, while Id, Month and OrderNumber are Int32.
		/// </summary>
		public virtual int Insert(
				object id, object month, object fromDate, object toDate, object quarterMode, object halfMode, object state, object orderNumber) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			param.Add(DatabaseFactory.CreateParameter("@Month", DbType.Int32, month));
			param.Add(DatabaseFactory.CreateParameter("@FromDate", DbType.Int32, fromDate));
			param.Add(DatabaseFactory.CreateParameter("@ToDate", DbType.Int32, toDate));
			param.Add(DatabaseFactory.CreateParameter("@QuarterMode", DbType.Int16, quarterMode));
			param.Add(DatabaseFactory.CreateParameter("@HalfMode", DbType.Int16, halfMode));
			param.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
			param.Add(DatabaseFactory.CreateParameter("@OrderNumber", DbType.Int32, orderNumber));

			return ExecuteCommand(InsertCommand, param);
		}

		/// <summary>
		/// Same eight parameters as Insert, sent with UpdateCommand.
		/// </summary>
		public virtual int Update(
				object id, object month, object fromDate, object toDate, object quarterMode, object halfMode, object state, object orderNumber) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			param.Add(DatabaseFactory.CreateParameter("@Month", DbType.Int32, month));
			param.Add(DatabaseFactory.CreateParameter("@FromDate", DbType.Int32, fromDate));
			param.Add(DatabaseFactory.CreateParameter("@ToDate", DbType.Int32, toDate));
			param.Add(DatabaseFactory.CreateParameter("@QuarterMode", DbType.Int16, quarterMode));
			param.Add(DatabaseFactory.CreateParameter("@HalfMode", DbType.Int16, halfMode));
			param.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
			param.Add(DatabaseFactory.CreateParameter("@OrderNumber", DbType.Int32, orderNumber));

			return ExecuteCommand(UpdateCommand, param);
		}

		public virtual int Delete(int id) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			
			// Removes only the rows whose Id equals the argument.
			System.Text.StringBuilder sql = new System.Text.StringBuilder(
					"DELETE FROM " + TableForArea 
					+ " WHERE Id = @Id ");

			return ExecuteCommand(sql, param);
		}
	}
    #endregion	
}
