/*
 * Maps the MgrGroupEntry table, whose four columns are all Int32 ids and whose Keys array is
 * empty. Rows are added through InsertCommand. Removal works either per MgrGroupId or on the whole
 * table; there is no delete for a single entry row.
 */
using TORMETO.BaseFramework.DB;
using System.Data;
using System.Collections.Generic;


namespace TORMETO.Acc.DataAccess {
    #region MgrGroupEntryGateway
	internal class MgrGroupEntryGateway : TableGateway {
		/// <summary>
		/// Removes every entry row whose MgrGroupId equals the argument. Unlike the other methods
		/// here, it collects its parameter in a non-generic ArrayList and uses the CreateParameter
		/// overload that takes no DbType.
		/// </summary>
		public virtual int Delete(int mgrGroupId) {
			System.Collections.ArrayList param = new System.Collections.ArrayList();
			param.Add(DatabaseFactory.CreateParameter("@MgrGroupId", mgrGroupId));
			
			System.Text.StringBuilder sql = new System.Text.StringBuilder(
					"DELETE FROM " + TableForArea 
					+ " WHERE MgrGroupId = @MgrGroupId");

			return ExecuteCommand(sql, param);
		}
		protected override string Table {
			get { return m_Table; }
		}
		
		protected override string[] Columns {
			get { return s_Columns; }
		}
		
		private string m_Table = "MgrGroupEntry";
		
		public MgrGroupEntryGateway() : base() {
		}
		
		public MgrGroupEntryGateway(string table) : base() {
			if (!string.IsNullOrEmpty(table)) {
				this.m_Table = table;
			}
		}

		private static string[] s_Columns = 
				{"MgrGroupId", "EntryBuId", "EntryBuGroupId", "EntryMgrGroupId"};

		protected override string[] Keys {
			get { return s_Keys; }
		}

		/// <summary>
		/// Empty key list: this table declares no key columns to the base class.
		/// </summary>
		private static string[] s_Keys = 
				new string[]{};

		/// <summary>
		/// The four ids are passed in s_Columns order, each as Int32.
		/// </summary>
		public virtual int Insert(
				object mgrGroupId, object entryBuId, object entryBuGroupId, object entryMgrGroupId) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@MgrGroupId", DbType.Int32, mgrGroupId));
			param.Add(DatabaseFactory.CreateParameter("@EntryBuId", DbType.Int32, entryBuId));
			param.Add(DatabaseFactory.CreateParameter("@EntryBuGroupId", DbType.Int32, entryBuGroupId));
			param.Add(DatabaseFactory.CreateParameter("@EntryMgrGroupId", DbType.Int32, entryMgrGroupId));
			
			return ExecuteCommand(InsertCommand, param);
		}

		/// <summary>
		/// Sends the same four parameters as Insert to UpdateCommand.
		/// </summary>
		public virtual int Update(
				object mgrGroupId, object entryBuId, object entryBuGroupId, object entryMgrGroupId) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@MgrGroupId", DbType.Int32, mgrGroupId));
			param.Add(DatabaseFactory.CreateParameter("@EntryBuId", DbType.Int32, entryBuId));
			param.Add(DatabaseFactory.CreateParameter("@EntryBuGroupId", DbType.Int32, entryBuGroupId));
			param.Add(DatabaseFactory.CreateParameter("@EntryMgrGroupId", DbType.Int32, entryMgrGroupId));
			
			return ExecuteCommand(UpdateCommand, param);
		}

		/// <summary>
		/// The statement has no WHERE clause, so it deletes all rows of TableForArea; the parameter
		/// list is passed empty.
		/// </summary>
		public virtual int Delete() {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			System.Text.StringBuilder sql = new System.Text.StringBuilder(
					"DELETE FROM " + TableForArea);

			return ExecuteCommand(sql, param);
		}
	}
    #endregion
    
    
}
