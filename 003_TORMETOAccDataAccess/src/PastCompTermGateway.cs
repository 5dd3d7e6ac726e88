/*
 * Reads and writes rows of the PastCompTerm table through the TableGateway base, keyed on the
 * single column Id. Each method turns its arguments into typed parameters named after the columns
 * with an @ prefix. It then hands them, with a statement from the base (SelectByKeysQuery,
 * InsertCommand, UpdateCommand) or a DELETE built here against TableForArea, to ExecuteReader or
 * ExecuteCommand. The constructor sets the table name once, and the Table override reports it to
 * the base.
 */
namespace TORMETO.Acc.DataAccess
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	/// PastCompTerm
	/// </summary>
	internal class PastCompTermGateway : TableGateway
	{
		/// <summary>テーブル名</summary>
		private string m_Table = "PastCompTerm";

		/// <summary>フィールド配列</summary>
		private static string[] s_Columns = 
		{
		"Id",
		"YearBefore",
		"StartDate",
		"EndDate",
		"UpdateTime"
};

		/// <summary>キー配列</summary>
		private static string[] s_Keys = 
		{
		"Id"
		};

		/// <summary>
		/// PastCompTerm
		/// </summary>
		public PastCompTermGateway()
		{
		}

		/// <summary>
		/// PastCompTerm
		/// </summary>
		/// <param name="table">テーブル名</param>
		public PastCompTermGateway(string table)
		{
			// Null or empty keeps "PastCompTerm"; any other string, such as "PastCompTerm2", is
			// used for every later call on this instance.
			if (!string.IsNullOrEmpty(table))
			{
				m_Table = table;
			}
		}

		/// <summary>UsD[tFbhXeB[u</summary>
		protected override string Table
		{
			// The value is fixed at construction, so one instance always addresses one table.
			get { return m_Table; }
		}

		/// <summary>t[hZbg</summary>
		protected override string[] Columns
		{
			// The shared static array lists all five columns in the order used by Insert and
			// Update.
			get { return s_Columns; }
		}

		/// <summary>L[Zbg</summary>
		protected override string[] Keys
		{
			// Id is the only key, which is why Select and Delete(int) each take just an id.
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
			// Only @Id is supplied, matching the single entry in s_Keys.
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// The IDataReader from ExecuteReader is handed straight back to the caller.
			return ExecuteReader(SelectByKeysQuery, param);
		}

		/// <summary>
		/// f[^}
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="yearBefore">年度
		/// (0:当期)</param>
		/// <param name="startDate">開始日付</param>
		/// <param name="endDate">終了日付</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Insert(object id, object yearBefore, object startDate, object endDate, object updateTime)
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// YearBefore goes as Int16, so a value above 32767 does not fit this parameter.
			param.Add(DatabaseFactory.CreateParameter("@YearBefore", DbType.Int16, yearBefore));
			// StartDate and EndDate are sent as Int32 numbers rather than DbType.DateTime; only
			// UpdateTime uses DateTime.
			param.Add(DatabaseFactory.CreateParameter("@StartDate", DbType.Int32, startDate));
			param.Add(DatabaseFactory.CreateParameter("@EndDate", DbType.Int32, endDate));
			param.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// InsertCommand is supplied by the base class, and its count is returned as is.
			return ExecuteCommand(InsertCommand, param);
		}

		/// <summary>
		/// f[^XV
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="yearBefore">年度
		/// (0:当期)</param>
		/// <param name="startDate">開始日付</param>
		/// <param name="endDate">終了日付</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Update(
		object id, object yearBefore, object startDate, object endDate, object updateTime)
		{
			// Takes the same parameter set and types as Insert, Id included, so both lists must
			// stay in step.
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			param.Add(DatabaseFactory.CreateParameter("@YearBefore", DbType.Int16, yearBefore));
			param.Add(DatabaseFactory.CreateParameter("@StartDate", DbType.Int32, startDate));
			param.Add(DatabaseFactory.CreateParameter("@EndDate", DbType.Int32, endDate));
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
			// With id 3, this removes the row whose Id is 3, and the count is 0 when no such row
			// exists.
			System.Text.StringBuilder cmd = new System.Text.StringBuilder(
							"DELETE FROM ").Append(TableForArea)
							.Append(" WHERE Id = @Id ");

			return ExecuteCommand(cmd, param);
		}

		/// <summary>
		/// sf[^폜
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Delete()
		{
			// The empty ArrayList matches a statement without placeholders.
			System.Collections.ArrayList arrList = new System.Collections.ArrayList();
			// No WHERE clause is added, so this empties the whole table.
			System.Text.StringBuilder cmd = new System.Text.StringBuilder(
							"DELETE FROM ").Append(TableForArea);

			return ExecuteCommand(cmd, arrList);
		}
	}
}
