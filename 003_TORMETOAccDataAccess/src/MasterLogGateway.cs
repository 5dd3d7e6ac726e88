/*
 * Describes the MasterLog table to the TableGateway base class and wraps its per-row operations.
 * The overridden Table, Columns and Keys properties give the base the table name, the fifteen
 * column names and the single key Id. Select, Insert and Update hand base-provided SQL
 * (SelectByKeysQuery, InsertCommand, UpdateCommand) a parameter list built here, while Delete
 * writes its own statement. Each parameter is named after its column with an @ prefix, so renaming
 * a column means changing both s_Columns and the matching parameter.
 */
using TORMETO.BaseFramework.DB;
using System.Data;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess {
    #region MasterLogGateway
	internal class MasterLogGateway : TableGateway {
		protected override string Table {
			get { return m_Table; }
		}
		
		protected override string[] Columns {
			get { return s_Columns; }
		}
		
		/// <summary>
		/// Default table name. It stays in effect unless the one-argument constructor receives a
		/// non-empty name.
		/// </summary>
		private string m_Table = "MasterLog";
		
		public MasterLogGateway() : base() {
		}
		
		/// <summary>
		/// A null or empty name keeps the default, so new MasterLogGateway("") still targets
		/// MasterLog. Any other string replaces it as the value Table returns.
		/// </summary>
		public MasterLogGateway(string table) : base() {
			if (!string.IsNullOrEmpty(table)) {
				this.m_Table = table;
			}
		}

		/// <summary>
		/// Column names in the same order the Insert and Update parameters are added. Old and New
		/// columns come in pairs: ParentCode, Parent2Code, Code, Name and FormalName each appear
		/// once per prefix.
		/// </summary>
		private static string[] s_Columns = 
				{"Id", "Kind", "Type", "OldParentCode", "OldParent2Code", "OldCode", "OldName", "OldFormalName", "NewParentCode", "NewParent2Code", "NewCode", "NewName", "NewFormalName", "UserId", "UpdateTime"};

		protected override string[] Keys {
			get { return s_Keys; }
		}

		private static string[] s_Keys = 
				{"Id"};

		public virtual IDataReader Select(int id) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			// The id goes out as Int32 under @Id, which matches the sole entry in s_Keys.
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			
			return ExecuteReader(SelectByKeysQuery, param);
		}

		public virtual int Insert(
				object id, object kind, object type, object oldParentCode, object oldParentCode2, object oldCode, object oldName, object oldFormalName, object newParentCode, object newParentCode2, object newCode, object newName, object newFormalName, object userId, object updateTime) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			param.Add(DatabaseFactory.CreateParameter("@Kind", DbType.Int32, kind));
			param.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int32, type));
			param.Add(DatabaseFactory.CreateParameter("@OldParentCode", DbType.String, 10, oldParentCode));
			param.Add(DatabaseFactory.CreateParameter("@OldParent2Code", DbType.String, 10, oldParentCode2));
			param.Add(DatabaseFactory.CreateParameter("@OldCode", DbType.String, 10, oldCode));
			param.Add(DatabaseFactory.CreateParameter("@OldName", DbType.String, 40, oldName));
			param.Add(DatabaseFactory.CreateParameter("@OldFormalName", DbType.String, BEMasterLog.OldFormalNameLength, oldFormalName));
			param.Add(DatabaseFactory.CreateParameter("@NewParentCode", DbType.String, 10, newParentCode));
			param.Add(DatabaseFactory.CreateParameter("@NewParent2Code", DbType.String, 10, newParentCode2));
			param.Add(DatabaseFactory.CreateParameter("@NewCode", DbType.String, 10, newCode));
			param.Add(DatabaseFactory.CreateParameter("@NewName", DbType.String, 40, newName));
			param.Add(DatabaseFactory.CreateParameter("@NewFormalName", DbType.String, BEMasterLog.NewFormalNameLength, newFormalName));
			param.Add(DatabaseFactory.CreateParameter("@UserId", DbType.Int32, userId));
			param.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return ExecuteCommand(InsertCommand, param);
		}

		/// <summary>
		/// Builds exactly the same fifteen parameters as Insert, Id included, and differs only in
		/// running UpdateCommand. The two lists must be kept in step whenever a column changes.
		/// </summary>
		public virtual int Update(
				object id, object kind, object type, object oldParentCode, object oldParentCode2, object oldCode, object oldName, object oldFormalName, object newParentCode, object newParentCode2, object newCode, object newName, object newFormalName, object userId, object updateTime) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			param.Add(DatabaseFactory.CreateParameter("@Kind", DbType.Int32, kind));
			param.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int32, type));
			param.Add(DatabaseFactory.CreateParameter("@OldParentCode", DbType.String, 10, oldParentCode));
			param.Add(DatabaseFactory.CreateParameter("@OldParent2Code", DbType.String, 10, oldParentCode2));
			param.Add(DatabaseFactory.CreateParameter("@OldCode", DbType.String, 10, oldCode));
			param.Add(DatabaseFactory.CreateParameter("@OldName", DbType.String, 40, oldName));
			param.Add(DatabaseFactory.CreateParameter("@OldFormalName", DbType.String, BEMasterLog.OldFormalNameLength, oldFormalName));
			param.Add(DatabaseFactory.CreateParameter("@NewParentCode", DbType.String, 10, newParentCode));
			param.Add(DatabaseFactory.CreateParameter("@NewParent2Code", DbType.String, 10, newParentCode2));
			param.Add(DatabaseFactory.CreateParameter("@NewCode", DbType.String, 10, newCode));
			param.Add(DatabaseFactory.CreateParameter("@NewName", DbType.String, 40, newName));
			param.Add(DatabaseFactory.CreateParameter("@NewFormalName", DbType.String, BEMasterLog.NewFormalNameLength, newFormalName));
			param.Add(DatabaseFactory.CreateParameter("@UserId", DbType.Int32, userId));
			param.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return ExecuteCommand(UpdateCommand, param);
		}

		public virtual int Delete(int id) {
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			
			// This delete statement is written here against TableForArea rather than taken from
			// the base class. It filters on Id alone, so only rows whose Id equals the argument
			// are removed.
			System.Text.StringBuilder sql = new System.Text.StringBuilder(
					"DELETE FROM " + TableForArea 
					+ " WHERE Id = @Id ");

			return ExecuteCommand(sql, param);
		}
	}
    #endregion	
}
