/*
 * Maps the MgrGroup table. Table, Columns and Keys give the base class the name MgrGroup (or a
 * non-empty name passed to the constructor), seven columns and the key Id. Select, Insert and
 * Update pair base-built SQL with parameters created here. Delete builds its own statement keyed
 * on Id.
 */
using TORMETO.BaseFramework.DB;
using System.Data;
using System.Collections.Generic;


namespace TORMETO.Acc.DataAccess {
    #region MgrGroupGateway
	internal class MgrGroupGateway : TableGateway {
		protected override string Table {
			get { return m_Table; }
		}
		
		protected override string[] Columns {
			get { return s_Columns; }
		}
		
		private string m_Table = "MgrGroup";
		
		public MgrGroupGateway() : base() {
		}
		
		/// <summary>
		/// Null or empty input keeps MgrGroup as the table name.
		/// </summary>
		public MgrGroupGateway(string table) : base() {
			if (!string.IsNullOrEmpty(table)) {
				this.m_Table = table;
			}
		}

		/// <summary>
		/// Kana comes before Name in this table, and Insert and Update add their parameters in that
		/// same order.
		/// </summary>
		private static string[] s_Columns = 
				{"Id", "Code", "ExtendedCode", "Kana", "Name", "OrgId", "UpdateTime"};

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
		/// Code is fixed-length with size 4, one wider than the Code of the Mgr table. ExtendedCode
		/// is 20, Kana 5 and Name 40. OrgId is Int32 and UpdateTime is DateTime.
		/// </summary>
		public virtual int Insert(
				object id, object code, object extendedCode, object kana, object name, object orgId, object updateTime) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			param.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
			param.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 20, extendedCode));
			param.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
			param.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
			param.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
			param.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return ExecuteCommand(InsertCommand, param);
		}

		/// <summary>
		/// Mirrors Insert's parameters, including Id, for UpdateCommand.
		/// </summary>
		public virtual int Update(
				object id, object code, object extendedCode, object kana, object name, object orgId, object updateTime) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			param.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
			param.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 20, extendedCode));
			param.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
			param.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
			param.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
			param.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return ExecuteCommand(UpdateCommand, param);
		}

		public virtual int Delete(int id) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			
			// Matches rows on Id only.
			System.Text.StringBuilder sql = new System.Text.StringBuilder(
					"DELETE FROM " + TableForArea 
					+ " WHERE Id = @Id ");

			return ExecuteCommand(sql, param);
		}
	}
    #endregion	
}
