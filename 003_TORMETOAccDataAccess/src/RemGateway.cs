/*
 * Reads and writes rows of the Rem table through the TableGateway base, keyed on Id. Each row
 * holds a code, kana, name, display flag and update time. Select, Insert and Update wrap typed,
 * size-limited @-parameters around statements from the base. Delete(int) and DeleteAll build
 * DELETE text against TableForArea. Public constants give other code the names of four of the
 * columns, and the table name passed to the constructor is the only per-instance state.
 */
namespace TORMETO.Acc.DataAccess
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	/// Rem
	/// </summary>
	internal class RemGateway : TableGateway
	{
		/// <summary>テーブル名</summary>
		private string m_Table = "Rem";
		/// <summary>
		/// Only Code, Id, Kana and UpdateTime get name constants; Name and DisplayMode have none.
		/// </summary>
		public const string CodeColumn = "Code";
		public const string IdColumn = "Id";
		public const string KanaColumn = "Kana";
		public const string UpdateTimeColumn = "UpdateTime";

		/// <summary>フィールド配列</summary>
		private static string[] s_Columns = 
		{
		"Id",
		"Code",
		"Kana",
		"Name",
		"DisplayMode",
		"UpdateTime"
};

		/// <summary>キー配列</summary>
		private static string[] s_Keys = 
		{
		"Id"
		};

		/// <summary>
		/// Rem
		/// </summary>
		public RemGateway()
		{
		}

		/// <summary>
		/// Rem
		/// </summary>
		/// <param name="table">テーブル名</param>
		public RemGateway(string table)
		{
			// Null or empty keeps "Rem"; any other string is used for all later calls.
			if (!string.IsNullOrEmpty(table))
			{
				m_Table = table;
			}
		}

		/// <summary>UsD[tFbhXeB[u</summary>
		protected override string Table
		{
			// The base class reads this fixed name when building statements.
			get { return m_Table; }
		}

		/// <summary>t[hZbg</summary>
		protected override string[] Columns
		{
			// The six names here follow the same order as the Insert and Update parameters.
			get { return s_Columns; }
		}

		/// <summary>L[Zbg</summary>
		protected override string[] Keys
		{
			// Id is the sole key, so Select and Delete(int) each need only one value.
			get { return s_Keys; }
		}

		/// <summary>
		/// f[^
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns>f[^</returns>
		public virtual IDataReader Select(int id)
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			// @Id is the only parameter, matching the single entry in s_Keys.
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// The reader from ExecuteReader is handed back directly to the caller.
			return ExecuteReader(SelectByKeysQuery, param);
		}

		/// <summary>
		/// f[^}
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="code">摘要コード</param>
		/// <param name="kana">摘要ｶﾅ</param>
		/// <param name="name">摘要名称</param>
		/// <param name="displayMode">表示フラグ
		/// 0:非表示
		///  1:表示</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Insert(object id, object code, object kana, object name, object displayMode, object updateTime)
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Code is a fixed-length string of size 4, while Kana and Name below are variable
			// strings of sizes 5 and 256.
			param.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
			param.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
			param.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 256, name));
			// DisplayMode is Int16, and no range check is made here.
			param.Add(DatabaseFactory.CreateParameter("@DisplayMode", DbType.Int16, displayMode));
			param.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// The count from ExecuteCommand is returned unchanged.
			return ExecuteCommand(InsertCommand, param);
		}

		/// <summary>
		/// f[^XV
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="code">摘要コード</param>
		/// <param name="kana">摘要ｶﾅ</param>
		/// <param name="name">摘要名称</param>
		/// <param name="displayMode">表示フラグ
		/// 0:非表示
		///  1:表示</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Update(
		object id, object code, object kana, object name, object displayMode, object updateTime)
		{
			// Takes the same six parameters, types and sizes as Insert; a column change belongs in
			// both.
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			param.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
			param.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
			param.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 256, name));
			param.Add(DatabaseFactory.CreateParameter("@DisplayMode", DbType.Int16, displayMode));
			param.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return ExecuteCommand(UpdateCommand, param);
		}

		/// <summary>
		/// f[^폜
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Delete(int id)
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// With id 4, this deletes the single row whose Id is 4, or nothing if it is absent.
			System.Text.StringBuilder cmd = new System.Text.StringBuilder(
							"DELETE FROM ").Append(TableForArea)
							.Append(" WHERE Id = @Id ");

			return ExecuteCommand(cmd, param);
		}

		/// <summary>
		/// sf[^폜
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int DeleteAll()
		{
			// Named DeleteAll here, while the other gateways call this method Delete().
			System.Collections.ArrayList arrList = new System.Collections.ArrayList();
			// No WHERE clause is added, so every row in the table is removed.
			System.Text.StringBuilder cmd = new System.Text.StringBuilder(
							"DELETE FROM ").Append(TableForArea);

			return ExecuteCommand(cmd, arrList);
		}
	}
}
