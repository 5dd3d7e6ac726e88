/*
 * Maps the ListConditionEntry table, or a table named by the caller, onto the TableGateway base.
 * The class supplies the table name, its six column names and an empty key list. Insert and Update
 * build typed parameters named after the columns with an @ prefix and pass them, with the base's
 * InsertCommand or UpdateCommand, to ExecuteCommand. The two Delete overloads write their own
 * DELETE text against TableForArea: one filters on ListConditionId and the other has no filter.
 * The only per-instance state is the table name, fixed at construction.
 */
namespace TORMETO.Acc.DataAccess
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	/// 抽出条件詳細自動生成
	/// </summary>
	internal class ListConditionEntryGateway : TableGateway
	{
		/// <summary>テーブル名</summary>
		private string m_Table = "ListConditionEntry";

		/// <summary>フィールド配列</summary>
		private static string[] s_Columns = 
		{
		"ListConditionId",
		"PageNumber",
		"ColumnNumber",
		"EntryRemString",
		"EntryBuId",
		"EntryBuGroupId"
};

		/// <summary>キー配列</summary>
		private static string[] s_Keys = 
		{
		};

		/// <summary>
		/// 抽出条件詳細自動生成コンストラクター
		/// </summary>
		public ListConditionEntryGateway()
		{
		}

		/// <summary>
		/// 抽出条件詳細自動生成コンストラクター
		/// </summary>
		/// <param name="table">テーブル名</param>
		public ListConditionEntryGateway(string table)
		{
			// A null or empty name keeps the default, so new ListConditionEntryGateway("") and the
			// parameterless constructor target the same table.
			if (!string.IsNullOrEmpty(table))
			{
				m_Table = table;
			}
		}

		/// <summary>UsD[tFbhXeB[u</summary>
		protected override string Table
		{
			// The base class reads this override to learn which table to use; the value cannot
			// change after construction.
			get { return m_Table; }
		}

		/// <summary>t[hZbg</summary>
		protected override string[] Columns
		{
			// Every instance returns the same static array, so changing its contents would affect
			// all gateways of this type at once.
			get { return s_Columns; }
		}

		/// <summary>L[Zbg</summary>
		protected override string[] Keys
		{
			// The key list is empty for this table, unlike the Id-keyed gateways beside it.
			get { return s_Keys; }
		}

			/// <summary>
		/// f[^}
		/// </summary>
		/// <param name="listConditionId">抽出条件ID</param>
		/// <param name="pageNumber">ページ番号</param>
		/// <param name="columnNumber">列番号</param>
		/// <param name="entryRemString">詳細文字列</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Insert(object listConditionId, object pageNumber, object columnNumber, object entryRemString)
		{
			// Parameters go in column order and cover ListConditionId through EntryRemString;
			// EntryBuId and EntryBuGroupId get no parameter in this call.
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@ListConditionId", DbType.Int32, listConditionId));
			param.Add(DatabaseFactory.CreateParameter("@PageNumber", DbType.Int32, pageNumber));
			param.Add(DatabaseFactory.CreateParameter("@ColumnNumber", DbType.Int32, columnNumber));
			// EntryRemString is sent as a string parameter of size 34, while the three ids before
			// it are Int32.
			param.Add(DatabaseFactory.CreateParameter("@EntryRemString", DbType.String, 34, entryRemString));

			// The count from ExecuteCommand is returned unchanged.
			return ExecuteCommand(InsertCommand, param);
		}

		/// <summary>
		/// f[^XV
		/// </summary>
		/// <param name="listConditionId">抽出条件ID</param>
		/// <param name="pageNumber">ページ番号</param>
		/// <param name="columnNumber">列番号</param>
		/// <param name="entryRemString">詳細文字列</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Update(
		object listConditionId, object pageNumber, object columnNumber, object entryRemString)
		{
			// Builds the same four parameters as Insert, so a type or size change to one of these
			// columns belongs in both methods.
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@ListConditionId", DbType.Int32, listConditionId));
			param.Add(DatabaseFactory.CreateParameter("@PageNumber", DbType.Int32, pageNumber));
			param.Add(DatabaseFactory.CreateParameter("@ColumnNumber", DbType.Int32, columnNumber));
			param.Add(DatabaseFactory.CreateParameter("@EntryRemString", DbType.String, 34, entryRemString));

			return ExecuteCommand(UpdateCommand, param);
		}

		/// <summary>
		/// f[^폜
		/// </summary>
		/// <param name="listConditionId">抽出条件ID</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Delete(int listConditionId)
		{
			// The single parameter goes into an ArrayList and is created without a DbType, leaving
			// its type to the factory's two-argument overload.
			System.Collections.ArrayList arrList = new System.Collections.ArrayList();
			arrList.Add(DatabaseFactory.CreateParameter("@ListConditionId", listConditionId));
			// The table part comes from TableForArea, not Table; with listConditionId 5, every row
			// whose ListConditionId is 5 is removed, whether that is zero rows or many.
			System.Text.StringBuilder cmd = new System.Text.StringBuilder(
							"DELETE FROM ").Append(TableForArea)
							.Append(" WHERE ListConditionId = @ListConditionId");
			return ExecuteCommand(cmd, arrList);
		}

		/// <summary>
		/// sf[^폜
		/// </summary>
		/// <returns>影響を受けた行数</returns>
		public virtual int Delete()
		{
			// The list stays empty because the statement has no placeholders.
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			// No WHERE clause is appended, so every row in the table is removed.
			System.Text.StringBuilder cmd = new System.Text.StringBuilder(
							"DELETE FROM ").Append(TableForArea);

			return ExecuteCommand(cmd, param);
		}
	}
}
