/*
 * Exposes one table through TableGateway. The static column and key arrays and the table name
 * reach the base class through overridden properties. Each public method builds a list of
 * parameters named after those columns and hands it, with a query or command taken from the base,
 * to a base execute helper. Select, Insert and Update use SQL that the base supplies, while Delete
 * writes its own statement against TableForArea. No state passes between calls except the table
 * name fixed when the instance is built.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	///-----------------------------------------------------------------------
	/// <summary>
	///     AccAreaUserJournalRestriction(利用者により作成された伝票の参照不可期間)テーブルを操作するクラス（自動生成）
	///     <para>
	///         「AccAreaUserJournalRestriction」に対するデータアクセスレイヤ。<br />
	///         テーブルの全カラムに対して、個々の処理に必要なカラム数分の
	///         メソッドと、メソッド毎にCommandを保持する。<br />
	/// 		Select / Insert / Update / Delete 処理用の SQL 文は、
	///         TableGateway 基底クラスにより自動生成されます。<br />
	///         Comment: 利用者により作成された伝票の参照不可期間
	///     </para>
	/// </summary>
	///-----------------------------------------------------------------------
	internal class AccAreaUserJournalRestrictionGateway : TableGateway
	{
		#region Fields
		/// <summary>
		/// Eight columns, in the order the Insert and Update parameters are bound. Each parameter
		/// name is "@" plus one of these entries, so a column added here needs a matching
		/// parameter, with the right DbType, in both methods.
		/// </summary>
		private static string[] s_Columns = new string[8]
		{
			"Id", "BuId", "AlterRight", "ApprovalRight", "JournalLockRight", "ReserveAnnounce",
			"JournalRestrictionStartDate", "JournalRestrictionEndDate" };

		/// <summary>
		/// Id is the only key column, so Select and Delete each take a single integer.
		/// </summary>
		private static string[] s_Keys = new string[1]
		{
			"Id" };

		/// <summary>
		/// The default is "AccAreaUser", which differs from the table name in the class summary.
		/// The string constructor can replace it for one instance.
		/// </summary>
		private string m_Table = "AccAreaUser";
		#endregion
		
		#region Properties
		/// <summary>
		/// テーブルのカラム一覧
		/// </summary>
		protected override string[] Columns
		{
			get { return s_Columns; }
		}

		/// <summary>
		/// テーブルのキーとなるカラム一覧
		/// </summary>
		protected override string[] Keys
		{
			get { return s_Keys; }
		}

		/// <summary>
		/// アクセスするテーブル名
		/// </summary>
		protected override string Table
		{
			get { return m_Table; }
		}

		#endregion

		#region Constructors
		public AccAreaUserJournalRestrictionGateway()
		{
		}
		
		/// <summary>
		/// A null or empty argument keeps the default name, so passing "" behaves like the
		/// parameterless constructor.
		/// </summary>
		public AccAreaUserJournalRestrictionGateway(string table)
		{
			if (!String.IsNullOrEmpty(table))
			{
				m_Table = table;
			}
		}
		#endregion


		/// <summary>
		/// Id 指定による読み込みを行う。
		/// </summary>
		public virtual IDataReader Select(Int32 id)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			
			// Only @Id is bound, matching the single entry in s_Keys.
			return ExecuteReader(SelectByKeysQuery, paramList);
		}
		/// <summary>
		/// レコードの追加を行う。
		/// </summary>
		public virtual Int32 Insert(object id, object buId, object alterRight, object approvalRight, object journalLockRight, object reserveAnnounce, object journalRestrictionStartDate, object journalRestrictionEndDate)
		{
			// The arguments are typed object so one signature accepts any value for each column.
			// The DbType passed alongside each argument decides how it is sent.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			// The four right and announce flags are bound as Int16, while Id and BuId are Int32.
			paramList.Add(DatabaseFactory.CreateParameter("@AlterRight", DbType.Int16, alterRight));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalRight", DbType.Int16, approvalRight));
			paramList.Add(DatabaseFactory.CreateParameter("@JournalLockRight", DbType.Int16, journalLockRight));
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveAnnounce", DbType.Int16, reserveAnnounce));
			// Both restriction dates are bound as Int32, not DateTime, so callers must supply them
			// as integers.
			paramList.Add(DatabaseFactory.CreateParameter("@JournalRestrictionStartDate", DbType.Int32, journalRestrictionStartDate));
			paramList.Add(DatabaseFactory.CreateParameter("@JournalRestrictionEndDate", DbType.Int32, journalRestrictionEndDate));

			return ExecuteCommand(InsertCommand, paramList);
		}
		/// <summary>
		/// レコードの更新を行う。
		/// </summary>
		public virtual Int32 Update(object id, object buId, object alterRight, object approvalRight, object journalLockRight, object reserveAnnounce, object journalRestrictionStartDate, object journalRestrictionEndDate)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// Update binds the same eight parameters as Insert, Id included, and differs only in
			// running UpdateCommand.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			paramList.Add(DatabaseFactory.CreateParameter("@AlterRight", DbType.Int16, alterRight));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalRight", DbType.Int16, approvalRight));
			paramList.Add(DatabaseFactory.CreateParameter("@JournalLockRight", DbType.Int16, journalLockRight));
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveAnnounce", DbType.Int16, reserveAnnounce));
			paramList.Add(DatabaseFactory.CreateParameter("@JournalRestrictionStartDate", DbType.Int32, journalRestrictionStartDate));
			paramList.Add(DatabaseFactory.CreateParameter("@JournalRestrictionEndDate", DbType.Int32, journalRestrictionEndDate));

			return ExecuteCommand(UpdateCommand, paramList);
		}
		/// <summary>
		/// Id 指定によるレコードの削除を行う。
		/// </summary>
		public virtual Int32 Delete(Int32 id)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Unlike Select, Delete does not use a base query. It builds its own DELETE from
			// TableForArea rather than the Table property and filters on the same @Id name.
			StringBuilder query = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");
			return ExecuteCommand(query, paramList);
		}

	}
}
