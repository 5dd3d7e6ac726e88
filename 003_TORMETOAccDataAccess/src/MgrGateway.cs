/*
 * Maps the Mgr table for the TableGateway base. Table, Columns and Keys supply the table name,
 * eight column names and the key Id. Select, Insert, Update and Delete fill @-prefixed parameters
 * named after those columns before calling the base execution helpers. The public constants Id,
 * OrgId and UpdateTime expose three of the column names as strings for other code, and the
 * constructor can swap the name that Table returns.
 */
using TORMETO.BaseFramework.DB;
using System.Data;
using System.Collections.Generic;

namespace TORMETO.Acc.DataAccess {
    #region MgrGateway
	internal class MgrGateway : TableGateway {
		protected override string Table {
			get { return m_Table; }
		}
		
		protected override string[] Columns {
			get { return s_Columns; }
		}
		
		private string m_Table = "Mgr";
		/// <summary>
		/// These constants repeat entries of s_Columns, so renaming a column has to update both
		/// places.
		/// </summary>
		public const string Id = "Id";
		public const string OrgId = "OrgId";
		public const string UpdateTime = "UpdateTime";
		
		public MgrGateway() : base() {
		}
		
		/// <summary>
		/// Only a non-empty argument overrides the default Mgr; null or an empty string leaves it
		/// in place.
		/// </summary>
		public MgrGateway(string table) : base() {
			if (!string.IsNullOrEmpty(table)) {
				this.m_Table = table;
			}
		}

		private static string[] s_Columns = 
				{"Id", "Code", "ExtendedCode", "Name", "Kana", "Deletable", "OrgId", "UpdateTime"};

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
		/// Parameters follow the order of s_Columns. Code is a fixed-length string of size 3,
		/// ExtendedCode is size 20, Name is 40 and Kana is 5. Deletable goes out as Int16 rather
		/// than as a boolean type.
		/// </summary>
		public virtual int Insert(
				object id, object code, object extendedCode, object name, object kana, object deletable, object orgId, object updateTime) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			param.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 3, code));
			param.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 20, extendedCode));
			param.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
			param.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
			param.Add(DatabaseFactory.CreateParameter("@Deletable", DbType.Int16, deletable));
			param.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
			param.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return ExecuteCommand(InsertCommand, param);
		}

		/// <summary>
		/// Same parameter set as Insert, Id included, executed through UpdateCommand instead.
		/// </summary>
		public virtual int Update(
				object id, object code, object extendedCode, object name, object kana, object deletable, object orgId, object updateTime) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			param.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 3, code));
			param.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 20, extendedCode));
			param.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
			param.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
			param.Add(DatabaseFactory.CreateParameter("@Deletable", DbType.Int16, deletable));
			param.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
			param.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return ExecuteCommand(UpdateCommand, param);
		}

		public virtual int Delete(int id) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			
			// Hand-written delete against TableForArea, keyed on Id alone.
			System.Text.StringBuilder sql = new System.Text.StringBuilder(
					"DELETE FROM " + TableForArea 
					+ " WHERE Id = @Id ");

			return ExecuteCommand(sql, param);
		}
	}
    #endregion	
}
