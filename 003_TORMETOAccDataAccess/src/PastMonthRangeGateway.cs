/*
 * Reads and writes rows of the PastMonthRange table through the TableGateway base, keyed on the
 * single column Id. Each row carries a year offset, a month, a numeric date range, two Int16 mode
 * flags, a display state and an ordering number. Select, Insert and Update pass typed @-parameters
 * to statements supplied by the base. The two Delete overloads build DELETE text against
 * TableForArea, either for one Id or for the whole table. The table name is chosen once in the
 * constructor and is the only state an instance holds.
 */
namespace TORMETO.Acc.DataAccess
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	/// PastMonthRange
	/// </summary>
	internal class PastMonthRangeGateway : TableGateway
	{
		/// <summary>テーブル名</summary>
		private string m_Table = "PastMonthRange";

		/// <summary>フィールド配列</summary>
		private static string[] s_Columns = 
		{
		"Id",
		"YearBefore",
		"Month",
		"FromDate",
		"ToDate",
		"QuarterMode",
		"HalfMode",
		"State",
		"OrderNumber"
};

		/// <summary>キー配列</summary>
		private static string[] s_Keys = 
		{
		"Id"
		};

		/// <summary>
		/// PastMonthRange
		/// </summary>
		public PastMonthRangeGateway()
		{
		}

		/// <summary>
		/// PastMonthRange
		/// </summary>
		/// <param name="table">テーブル名</param>
		public PastMonthRangeGateway(string table)
		{
			// Null or empty keeps "PastMonthRange"; any other name replaces it for the life of the
			// instance.
			if (!string.IsNullOrEmpty(table))
			{
				m_Table = table;
			}
		}

		/// <summary>UsD[tFbhXeB[u</summary>
		protected override string Table
		{
			// The base class builds its statements from this name, fixed after construction.
			get { return m_Table; }
		}

		/// <summary>t[hZbg</summary>
		protected override string[] Columns
		{
			// The nine names here follow the same order as the parameters built in Insert and
			// Update.
			get { return s_Columns; }
		}

		/// <summary>L[Zbg</summary>
		protected override string[] Keys
		{
			// A single key column, so Select and Delete(int) need only the id.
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
			// Only @Id is given, matching the one entry in s_Keys.
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// The reader from ExecuteReader is returned directly to the caller.
			return ExecuteReader(SelectByKeysQuery, param);
		}

		/// <summary>
		/// f[^}
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="yearBefore">年度
		/// (0:当期)</param>
		/// <param name="month">月度</param>
		/// <param name="fromDate">開始日付
		/// 00000000:期首</param>
		/// <param name="toDate">終了日付
		/// 99999999:期末</param>
		/// <param name="quarterMode">処理モード #クォータ
		/// 0:無し
		///  1:対象</param>
		/// <param name="halfMode">処理モード #半期
		/// 0:無し
		///  1:対象</param>
		/// <param name="state">表示状態
		/// 0:非表示
		///  1:表示</param>
		/// <param name="orderNumber">並び順番号</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Insert(object id, object yearBefore, object month, object fromDate, object toDate, object quarterMode, object halfMode, object state, object orderNumber)
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// YearBefore is Int16, while Month just below is Int32.
			param.Add(DatabaseFactory.CreateParameter("@YearBefore", DbType.Int16, yearBefore));
			param.Add(DatabaseFactory.CreateParameter("@Month", DbType.Int32, month));
			// FromDate and ToDate are Int32, so the 00000000 and 99999999 bounds in the parameter
			// notes reach the database as the numbers 0 and 99999999.
			param.Add(DatabaseFactory.CreateParameter("@FromDate", DbType.Int32, fromDate));
			param.Add(DatabaseFactory.CreateParameter("@ToDate", DbType.Int32, toDate));
			// QuarterMode, HalfMode and State are Int16, and no check is made here, so any short
			// value passes, not only 0 or 1.
			param.Add(DatabaseFactory.CreateParameter("@QuarterMode", DbType.Int16, quarterMode));
			param.Add(DatabaseFactory.CreateParameter("@HalfMode", DbType.Int16, halfMode));
			param.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
			// OrderNumber is passed through as Int32, with no check against other rows.
			param.Add(DatabaseFactory.CreateParameter("@OrderNumber", DbType.Int32, orderNumber));

			// The count from ExecuteCommand with the base's InsertCommand is returned unchanged.
			return ExecuteCommand(InsertCommand, param);
		}

		/// <summary>
		/// f[^XV
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="yearBefore">年度
		/// (0:当期)</param>
		/// <param name="month">月度</param>
		/// <param name="fromDate">開始日付
		/// 00000000:期首</param>
		/// <param name="toDate">終了日付
		/// 99999999:期末</param>
		/// <param name="quarterMode">処理モード #クォータ
		/// 0:無し
		///  1:対象</param>
		/// <param name="halfMode">処理モード #半期
		/// 0:無し
		///  1:対象</param>
		/// <param name="state">表示状態
		/// 0:非表示
		///  1:表示</param>
		/// <param name="orderNumber">並び順番号</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Update(
		object id, object yearBefore, object month, object fromDate, object toDate, object quarterMode, object halfMode, object state, object orderNumber)
		{
			// Mirrors Insert parameter for parameter; a type change to any column belongs in both
			// lists.
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			param.Add(DatabaseFactory.CreateParameter("@YearBefore", DbType.Int16, yearBefore));
			param.Add(DatabaseFactory.CreateParameter("@Month", DbType.Int32, month));
			param.Add(DatabaseFactory.CreateParameter("@FromDate", DbType.Int32, fromDate));
			param.Add(DatabaseFactory.CreateParameter("@ToDate", DbType.Int32, toDate));
			param.Add(DatabaseFactory.CreateParameter("@QuarterMode", DbType.Int16, quarterMode));
			param.Add(DatabaseFactory.CreateParameter("@HalfMode", DbType.Int16, halfMode));
			param.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
			param.Add(DatabaseFactory.CreateParameter("@OrderNumber", DbType.Int32, orderNumber));

			// UpdateCommand comes from the base class, which decides how these values are applied.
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
			// With id 7, this deletes the row whose Id is 7; the trailing space after @Id has no
			// effect on the statement.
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
			// The empty ArrayList fits a statement with no placeholders.
			System.Collections.ArrayList arrList = new System.Collections.ArrayList();
			// No WHERE clause is added, so every row of the table is removed.
			System.Text.StringBuilder cmd = new System.Text.StringBuilder(
							"DELETE FROM ").Append(TableForArea);

			return ExecuteCommand(cmd, arrList);
		}
	}
}
