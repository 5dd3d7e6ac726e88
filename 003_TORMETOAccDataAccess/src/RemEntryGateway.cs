/*
 * Stores the numbered lines of each RemEntry group, one row per RemId and LineNumber, with debit
 * and credit kmk, hojo and sho ids. The table goes through the TableGateway base with an empty key
 * list, so no single-row Select is offered here. Public constants expose the table and column
 * names as strings for other code. Insert and Update send eight Int32 parameters to the base's
 * InsertCommand and UpdateCommand. Delete(int) removes all lines of one RemId, and Delete()
 * empties the table; both target TableForArea.
 */
namespace TORMETO.Acc.DataAccess
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	/// RemEntry
	/// </summary>
	internal class RemEntryGateway : TableGateway
	{
		/// <summary>テーブル名</summary>
		private string m_Table = "RemEntry";
		/// <summary>
		/// The new modifier hides an inherited TableName member, and as a constant this always
		/// reads "RemEntry", even when the constructor was given another table name.
		/// </summary>
		public new const string TableName = "RemEntry";
		public const string EntryCrHojoIdColumn = "EntryCrHojoId";
		/// <summary>
		/// EntryCrKmkId and EntryCrKmkIdColumn hold the same text, as do the two EntryDrKmkId
		/// constants below, so code may use either name.
		/// </summary>
		public const string EntryCrKmkId = "EntryCrKmkId";
		public const string EntryCrKmkIdColumn = "EntryCrKmkId";
		public const string EntryCrShoIdColumn = "EntryCrShoId";
		public const string EntryDrHojoIdColumn = "EntryDrHojoId";
		public const string EntryDrKmkId = "EntryDrKmkId";
		public const string EntryDrKmkIdColumn = "EntryDrKmkId";
		public const string EntryDrShoIdColumn = "EntryDrShoId";
		/// <summary>
		/// These constants repeat strings from s_Columns, so renaming a column means editing both
		/// places.
		/// </summary>
		public const string RemIdColumn = "RemId";

		/// <summary>フィールド配列</summary>
		private static string[] s_Columns = 
		{
		"RemId",
		"LineNumber",
		"EntryDrKmkId",
		"EntryCrKmkId",
		"EntryDrHojoId",
		"EntryCrHojoId",
		"EntryDrShoId",
		"EntryCrShoId"
};

		/// <summary>キー配列</summary>
		private static string[] s_Keys = 
		{
		};

		/// <summary>
		/// RemEntry
		/// </summary>
		public RemEntryGateway()
		{
		}

		/// <summary>
		/// RemEntry
		/// </summary>
		/// <param name="table">テーブル名</param>
		public RemEntryGateway(string table)
		{
			// A null or empty name keeps "RemEntry"; any other string replaces it for this
			// instance.
			if (!string.IsNullOrEmpty(table))
			{
				m_Table = table;
			}
		}

		/// <summary>UsD[tFbhXeB[u</summary>
		protected override string Table
		{
			// This returns the constructor's choice, which may differ from the TableName constant.
			get { return m_Table; }
		}

		/// <summary>t[hZbg</summary>
		protected override string[] Columns
		{
			// Every instance shares this static array of eight column names.
			get { return s_Columns; }
		}

		/// <summary>L[Zbg</summary>
		protected override string[] Keys
		{
			// No key columns are declared for this table.
			get { return s_Keys; }
		}

		/// <summary>
		/// f[^}
		/// </summary>
		/// <param name="remId">摘要ID</param>
		/// <param name="lineNumber">行番号</param>
		/// <param name="entryDrKmkId">借方科目ID #[-1]
		/// 諸口
		/// [  0]科目指定なし</param>
		/// <param name="entryCrKmkId">貸方科目ID #[-1]
		/// 諸口
		/// [  0]科目指定なし</param>
		/// <param name="entryDrHojoId">借方補助ID #[-1]
		/// 諸口
		/// [  0]補助指定なし</param>
		/// <param name="entryCrHojoId">貸方補助ID #[-1]
		/// 諸口
		/// [  0]補助指定なし</param>
		/// <param name="entryDrShoId">借方諸口ID</param>
		/// <param name="entryCrShoId">貸方諸口ID</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Insert(object remId, object lineNumber, object entryDrKmkId, object entryCrKmkId, object entryDrHojoId, object entryCrHojoId, object entryDrShoId, object entryCrShoId)
		{
			// All eight parameters are Int32; the -1 and 0 values reserved in the notes for kmk
			// and hojo ids pass through unchanged, since nothing here checks them.
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@RemId", DbType.Int32, remId));
			param.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			param.Add(DatabaseFactory.CreateParameter("@EntryDrKmkId", DbType.Int32, entryDrKmkId));
			param.Add(DatabaseFactory.CreateParameter("@EntryCrKmkId", DbType.Int32, entryCrKmkId));
			param.Add(DatabaseFactory.CreateParameter("@EntryDrHojoId", DbType.Int32, entryDrHojoId));
			param.Add(DatabaseFactory.CreateParameter("@EntryCrHojoId", DbType.Int32, entryCrHojoId));
			param.Add(DatabaseFactory.CreateParameter("@EntryDrShoId", DbType.Int32, entryDrShoId));
			param.Add(DatabaseFactory.CreateParameter("@EntryCrShoId", DbType.Int32, entryCrShoId));

			// The count from ExecuteCommand is returned unchanged.
			return ExecuteCommand(InsertCommand, param);
		}

		/// <summary>
		/// f[^XV
		/// </summary>
		/// <param name="remId">摘要ID</param>
		/// <param name="lineNumber">行番号</param>
		/// <param name="entryDrKmkId">借方科目ID #[-1]
		/// 諸口
		/// [  0]科目指定なし</param>
		/// <param name="entryCrKmkId">貸方科目ID #[-1]
		/// 諸口
		/// [  0]科目指定なし</param>
		/// <param name="entryDrHojoId">借方補助ID #[-1]
		/// 諸口
		/// [  0]補助指定なし</param>
		/// <param name="entryCrHojoId">貸方補助ID #[-1]
		/// 諸口
		/// [  0]補助指定なし</param>
		/// <param name="entryDrShoId">借方諸口ID</param>
		/// <param name="entryCrShoId">貸方諸口ID</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Update(
		object remId, object lineNumber, object entryDrKmkId, object entryCrKmkId, object entryDrHojoId, object entryCrHojoId, object entryDrShoId, object entryCrShoId)
		{
			// Builds the same eight Int32 parameters as Insert, in the same order, so both lists
			// must stay in step.
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@RemId", DbType.Int32, remId));
			param.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			param.Add(DatabaseFactory.CreateParameter("@EntryDrKmkId", DbType.Int32, entryDrKmkId));
			param.Add(DatabaseFactory.CreateParameter("@EntryCrKmkId", DbType.Int32, entryCrKmkId));
			param.Add(DatabaseFactory.CreateParameter("@EntryDrHojoId", DbType.Int32, entryDrHojoId));
			param.Add(DatabaseFactory.CreateParameter("@EntryCrHojoId", DbType.Int32, entryCrHojoId));
			param.Add(DatabaseFactory.CreateParameter("@EntryDrShoId", DbType.Int32, entryDrShoId));
			param.Add(DatabaseFactory.CreateParameter("@EntryCrShoId", DbType.Int32, entryCrShoId));

			// UpdateCommand is built by the base class from Table, Columns and Keys.
			return ExecuteCommand(UpdateCommand, param);
		}

		/// <summary>
		/// f[^폜
		/// </summary>
		/// <param name="remId">摘要ID</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Delete(int remId)
		{
			// The parameter is created without a DbType and placed in an ArrayList, unlike the
			// typed lists above.
			System.Collections.ArrayList arrList = new System.Collections.ArrayList();
			arrList.Add(DatabaseFactory.CreateParameter("@RemId", remId));
			// With remId 12, every line belonging to entry 12 is removed, so the count can exceed
			// one.
			System.Text.StringBuilder cmd = new System.Text.StringBuilder(
							"DELETE FROM ").Append(TableForArea)
							.Append(" WHERE RemId = @RemId");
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
			// No WHERE clause is appended, so all lines of every entry are deleted.
			System.Text.StringBuilder cmd = new System.Text.StringBuilder(
							"DELETE FROM ").Append(TableForArea);

			return ExecuteCommand(cmd, param);
		}
	}
}
