/*
 * Data access for the Common_App_AreaUser table, built on TableGateway. The table name, column
 * list and key list are handed to the base class through the three overrides, and each public
 * method binds its arguments as "@"-prefixed parameters before passing one of the base class's
 * query or command properties to ExecuteReader or ExecuteCommand. Insert and Update bind the same
 * ten values in column order. Select and the keyed Delete bind only Id.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// 本代码由系统自动生成。请不要随意修改
	/// </summary>
	internal class Common_App_AreaUserGateway : TableGateway
	{
		#region 表结构

		private static string s_Table = "Common_App_AreaUser";

		/// <summary>
		/// The ten names here match the parameter names that Insert and Update bind, so a new
		/// column must be added here and to both parameter lists.
		/// </summary>
		private static string[] s_Columns = new string[] {
				"Id","AppId","UserId","NameCache","ShortNameCache","AppCertifyCache","AppUserLevelCache","ProgramLevel","Status","UpdateTime",
			};

		private static string[] s_Keys = new string[] {
				"Id",
			};

		/// <summary>
		/// Table, Columns and Keys are the base class's abstract hooks and return the shared static
		/// arrays, not copies.
		/// </summary>
		protected override string Table { get { return s_Table; } }
		protected override string[] Columns { get { return s_Columns; } }
		protected override string[] Keys { get { return s_Keys; } }
		#endregion

		public virtual IDataReader Select(
			int Id)
		{
			List<IDbDataParameter> ps = new List<IDbDataParameter>();
			ps.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, Id));
			return ExecuteReader(SelectByKeysQuery, ps);
		}

		public virtual int Insert(
			int Id,
			string AppId,
			string UserId,
			string NameCache,
			string ShortNameCache,
			short AppCertifyCache,
			short AppUserLevelCache,
			short ProgramLevel,
			short Status,
			System.DateTime UpdateTime)
		{
			List<IDbDataParameter> ps = new List<IDbDataParameter>();
			ps.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, Id));
			// The string parameters carry sizes of 10, 50 and 6 here, plus 90 for UserId. Update
			// uses the same sizes, so a change in the schema must be made in both places.
			ps.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			ps.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			ps.Add(DatabaseFactory.CreateParameter("@NameCache", DbType.String, 50, NameCache));
			ps.Add(DatabaseFactory.CreateParameter("@ShortNameCache", DbType.String, 6, ShortNameCache));
			ps.Add(DatabaseFactory.CreateParameter("@AppCertifyCache", DbType.Int16, AppCertifyCache));
			ps.Add(DatabaseFactory.CreateParameter("@AppUserLevelCache", DbType.Int16, AppUserLevelCache));
			ps.Add(DatabaseFactory.CreateParameter("@ProgramLevel", DbType.Int16, ProgramLevel));
			ps.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, Status));
			ps.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			// Id is supplied by the caller here, not generated by this class.
			return ExecuteCommand(InsertCommand, ps);
		}

		public virtual int Update(
			int Id,
			string AppId,
			string UserId,
			string NameCache,
			string ShortNameCache,
			short AppCertifyCache,
			short AppUserLevelCache,
			short ProgramLevel,
			short Status,
			System.DateTime UpdateTime)
		{
			List<IDbDataParameter> ps = new List<IDbDataParameter>();
			// Id is bound along with the other nine columns, and the key list names it as the
			// row's key.
			ps.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, Id));
			ps.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			ps.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			ps.Add(DatabaseFactory.CreateParameter("@NameCache", DbType.String, 50, NameCache));
			ps.Add(DatabaseFactory.CreateParameter("@ShortNameCache", DbType.String, 6, ShortNameCache));
			ps.Add(DatabaseFactory.CreateParameter("@AppCertifyCache", DbType.Int16, AppCertifyCache));
			ps.Add(DatabaseFactory.CreateParameter("@AppUserLevelCache", DbType.Int16, AppUserLevelCache));
			ps.Add(DatabaseFactory.CreateParameter("@ProgramLevel", DbType.Int16, ProgramLevel));
			ps.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, Status));
			ps.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			return ExecuteCommand(UpdateCommand, ps);
		}

		public virtual int Delete(
			int Id)
		{
			List<IDbDataParameter> ps = new List<IDbDataParameter>();
			ps.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, Id));
			return ExecuteCommand(DeleteCommand, ps);
		}

		public virtual int Delete()
		{
			// Unlike Delete(int), this binds no parameters and runs DeleteAllCommand, so it is not
			// limited to one Id.
			return ExecuteCommand(DeleteAllCommand);
		}
	}
}
