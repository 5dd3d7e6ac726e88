/*
 * Gives typed lookup, insert, update and delete access to one database table,
 * CashFlowAdjustedJournalHeader by default, through the shared TableGateway base. The class
 * supplies the table name, 34 column names and the single key column Id. Each public method packs
 * its arguments into named, typed parameters and hands them to a base executor. Select, Insert and
 * Update rely on statements exposed by the base, while Delete builds its own DELETE against
 * TableForArea. The table mixes integer-coded dates, DateTime stamps, five paired approval slots
 * and reserve columns of three kinds. Insert and Update must bind each of these with the right
 * DbType and, for strings, the right size.
 */
using System;
using System.Collections.Generic;
using System.Data;

using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Utility;

namespace TORMETO.Acc.DataAccess
{
	using System.Text;

	internal class CashFlowAdjustedJournalHeaderGateway : TableGateway
	{

		/// <summary>
		/// Reads the instance field, not the constant, so a table name passed to the constructor
		/// reaches the base class.
		/// </summary>
		protected override string Table { get { return this.m_Table; } }
		private string m_Table = "CashFlowAdjustedJournalHeader" ;
		/// <summary>
		/// Hides a TableName inherited from TableGateway. As a const, it stays at the default even
		/// when the constructor chose a different table, so it does not describe such an instance.
		/// </summary>
		public new const string TableName = "CashFlowAdjustedJournalHeader";
		public const string CashFlowAdjustedJournalHeader = "CashFlowAdjustedJournalHeader";

		protected override string[] Columns { get { return s_Columns; } }
		/// <summary>
		/// The order runs Id through UpdateTime and matches the order of the parameter lists in
		/// Insert and Update. The five ApprovalAreaUserId columns precede the five ApprovalDateTime
		/// columns rather than being interleaved with them.
		/// </summary>
		private static string[] s_Columns = new string[]{"Id", "MgrId", "Date", "Number", "State", "LineTotalCount", "AccProcessDate", "InputDateTime", "InputAreaUserId", "DeleteDateTime", "DeleteAreaUserId", "ApprovalRank", "ApprovalAreaUserId1", "ApprovalAreaUserId2", "ApprovalAreaUserId3", "ApprovalAreaUserId4", "ApprovalAreaUserId5", "ApprovalDateTime1", "ApprovalDateTime2", "ApprovalDateTime3", "ApprovalDateTime4", "ApprovalDateTime5", "OldId", "OrgId", "Reserve1", "Reserve2", "Reserve3", "ReserveMoney1", "ReserveMoney2", "ReserveMoney3", "ReserveString1", "ReserveString2", "ReserveString3", "UpdateTime"};

		public CashFlowAdjustedJournalHeaderGateway()
		{
		}

		/// <summary>
		/// Allows the same gateway to address another table with this layout.
		/// </summary>
		public CashFlowAdjustedJournalHeaderGateway(string table)
		{
			// Only a non-empty name replaces the default. Passing null or "" leaves Table
			// returning CashFlowAdjustedJournalHeader.
			if(!string.IsNullOrEmpty(table)) m_Table = table;
		}

		protected override string[] Keys { get { return s_Keys; } }
		private static string[] s_Keys = new string[]{"Id"};

		// ---------------------------------------------------------------
		/// <summary>
		/// テーブルを参照し、パラメータに完全一致するレコードを返します。
		/// </summary>
		// ---------------------------------------------------------------
		public virtual IDataReader Select(int id)
		{
			// One @Id parameter drives the base's key-lookup query. The caller receives an open
			// reader and should close or dispose it when done.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			return this.ExecuteReader(this.SelectByKeysQuery, paramList);
		}

		// ---------------------------------------------------------------
		/// <summary>
		/// テーブルにレコードを追加し、追加したレコードの件数を返します。
		/// </summary>
		// ---------------------------------------------------------------
		public virtual int Insert(object id, object mgrId, object date, object number, object state, object lineTotalCount, object accProcessDate, object inputDateTime, object inputAreaUserId, object deleteDateTime, object deleteAreaUserId, object approvalRank, object approvalAreaUserId1, object approvalAreaUserId2, object approvalAreaUserId3, object approvalAreaUserId4, object approvalAreaUserId5, object approvalDateTime1, object approvalDateTime2, object approvalDateTime3, object approvalDateTime4, object approvalDateTime5, object oldId, object orgId, object reserve1, object reserve2, object reserve3, object reserveMoney1, object reserveMoney2, object reserveMoney3, object reserveString1, object reserveString2, object reserveString3, object updateTime)
		{
			// Each argument arrives as object so a value or a database null marker can be passed.
			// The DbType beside it fixes the database type it is sent as.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			// Date, and AccProcessDate below, are sent as Int32 integers, while InputDateTime,
			// DeleteDateTime, the approval times and UpdateTime are sent as DateTime. Mixing the
			// two forms up changes how the database receives the value.
			paramList.Add(DatabaseFactory.CreateParameter("@Date", DbType.Int32, date));
			paramList.Add(DatabaseFactory.CreateParameter("@Number", DbType.Int32, number));
			// State, like ApprovalRank further down, is Int16 and must fit from -32768 to 32767.
			paramList.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
			paramList.Add(DatabaseFactory.CreateParameter("@LineTotalCount", DbType.Int32, lineTotalCount));
			paramList.Add(DatabaseFactory.CreateParameter("@AccProcessDate", DbType.Int32, accProcessDate));
			paramList.Add(DatabaseFactory.CreateParameter("@InputDateTime", DbType.DateTime, inputDateTime));
			paramList.Add(DatabaseFactory.CreateParameter("@InputAreaUserId", DbType.Int32, inputAreaUserId));
			// The deletion time and user are ordinary columns written by Insert and Update. They
			// are separate from Delete below, which removes the row outright.
			paramList.Add(DatabaseFactory.CreateParameter("@DeleteDateTime", DbType.DateTime, deleteDateTime));
			paramList.Add(DatabaseFactory.CreateParameter("@DeleteAreaUserId", DbType.Int32, deleteAreaUserId));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalRank", DbType.Int16, approvalRank));
			// The approval user and approval time columns come in numbered pairs, 1 to 5. Slot 1
			// of the user list corresponds by number to ApprovalDateTime1 and so on, so keep the
			// numbering aligned when editing.
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId1", DbType.Int32, approvalAreaUserId1));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId2", DbType.Int32, approvalAreaUserId2));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId3", DbType.Int32, approvalAreaUserId3));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId4", DbType.Int32, approvalAreaUserId4));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId5", DbType.Int32, approvalAreaUserId5));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime1", DbType.DateTime, approvalDateTime1));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime2", DbType.DateTime, approvalDateTime2));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime3", DbType.DateTime, approvalDateTime3));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime4", DbType.DateTime, approvalDateTime4));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime5", DbType.DateTime, approvalDateTime5));
			paramList.Add(DatabaseFactory.CreateParameter("@OldId", DbType.Int32, oldId));
			paramList.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
			// The three ReserveMoney columns use DbType.Currency, matching how money is sent in
			// the line table's Money column.
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1));
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2));
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney3", DbType.Currency, reserveMoney3));
			// The string reserves carry explicit sizes of 64, 128 and 256 for slots 1, 2 and 3.
			// Changing a column's width in the database means changing the matching number here
			// and in Update.
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveString1", DbType.String, 64, reserveString1));
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveString2", DbType.String, 128, reserveString2));
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveString3", DbType.String, 256, reserveString3));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// Per the summary, the number of rows added is returned, so a caller can check it
			// equals 1.
			return this.ExecuteCommand(this.InsertCommand, paramList);
		}

		// ---------------------------------------------------------------
		/// <summary>
		/// テーブルのレコードを更新し、更新したレコードの件数を返します。
		/// </summary>
		// ---------------------------------------------------------------
		public virtual int Update(object id, object mgrId, object date, object number, object state, object lineTotalCount, object accProcessDate, object inputDateTime, object inputAreaUserId, object deleteDateTime, object deleteAreaUserId, object approvalRank, object approvalAreaUserId1, object approvalAreaUserId2, object approvalAreaUserId3, object approvalAreaUserId4, object approvalAreaUserId5, object approvalDateTime1, object approvalDateTime2, object approvalDateTime3, object approvalDateTime4, object approvalDateTime5, object oldId, object orgId, object reserve1, object reserve2, object reserve3, object reserveMoney1, object reserveMoney2, object reserveMoney3, object reserveString1, object reserveString2, object reserveString3, object updateTime)
		{
			// Update requires a value for all 34 columns including Id, so a caller editing one
			// field still has to supply every other current value.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			paramList.Add(DatabaseFactory.CreateParameter("@Date", DbType.Int32, date));
			paramList.Add(DatabaseFactory.CreateParameter("@Number", DbType.Int32, number));
			paramList.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
			paramList.Add(DatabaseFactory.CreateParameter("@LineTotalCount", DbType.Int32, lineTotalCount));
			paramList.Add(DatabaseFactory.CreateParameter("@AccProcessDate", DbType.Int32, accProcessDate));
			paramList.Add(DatabaseFactory.CreateParameter("@InputDateTime", DbType.DateTime, inputDateTime));
			paramList.Add(DatabaseFactory.CreateParameter("@InputAreaUserId", DbType.Int32, inputAreaUserId));
			paramList.Add(DatabaseFactory.CreateParameter("@DeleteDateTime", DbType.DateTime, deleteDateTime));
			paramList.Add(DatabaseFactory.CreateParameter("@DeleteAreaUserId", DbType.Int32, deleteAreaUserId));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalRank", DbType.Int16, approvalRank));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId1", DbType.Int32, approvalAreaUserId1));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId2", DbType.Int32, approvalAreaUserId2));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId3", DbType.Int32, approvalAreaUserId3));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId4", DbType.Int32, approvalAreaUserId4));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId5", DbType.Int32, approvalAreaUserId5));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime1", DbType.DateTime, approvalDateTime1));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime2", DbType.DateTime, approvalDateTime2));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime3", DbType.DateTime, approvalDateTime3));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime4", DbType.DateTime, approvalDateTime4));
			paramList.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime5", DbType.DateTime, approvalDateTime5));
			paramList.Add(DatabaseFactory.CreateParameter("@OldId", DbType.Int32, oldId));
			paramList.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1));
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2));
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney3", DbType.Currency, reserveMoney3));
			// The same 64, 128 and 256 sizes as in Insert. The two lists must stay identical or
			// updates and inserts would bind strings differently.
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveString1", DbType.String, 64, reserveString1));
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveString2", DbType.String, 128, reserveString2));
			paramList.Add(DatabaseFactory.CreateParameter("@ReserveString3", DbType.String, 256, reserveString3));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// A count of 0 tells the caller no row was affected, for example when the Id is
			// absent.
			return this.ExecuteCommand(this.UpdateCommand, paramList);
		}

		// ---------------------------------------------------------------
		/// <summary>
		/// テーブルのレコードを削除し、削除したレコードの件数を返します。
		/// </summary>
		// ---------------------------------------------------------------
		public virtual int Delete(int id)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// Delete builds its own SQL using TableForArea rather than Table. The id is passed as
			// a bound @Id parameter and never concatenated into the text.
			StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");
			// Removing an Id that does not exist affects no rows, and the count comes back as 0.
			return this.ExecuteCommand(query, paramList);
		}

	}
}
