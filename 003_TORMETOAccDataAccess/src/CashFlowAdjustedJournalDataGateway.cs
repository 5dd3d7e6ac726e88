/*
 * Gives typed lookup, insert, update and delete access to one database table,
 * CashFlowAdjustedJournalData by default, by supplying the table name, its 22 column names and its
 * single key column to the shared TableGateway base. Each public method turns its arguments into
 * named, typed ADO.NET parameters and passes them to a base-class executor. Select, Insert and
 * Update run statements exposed by the base (SelectByKeysQuery, InsertCommand, UpdateCommand).
 * Delete composes its own DELETE text against TableForArea. Each parameter is named after its
 * column with an @ prefix, so adding or renaming a column means changing s_Columns, both parameter
 * lists and both method signatures together.
 */
using System;
using System.Collections.Generic;
using System.Data;

using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Utility;

namespace TORMETO.Acc.DataAccess
{
	using System.Text;

	internal class CashFlowAdjustedJournalDataGateway : TableGateway
	{

		/// <summary>
		/// Returns the instance field rather than the constant, so a table name chosen through the
		/// string constructor is the one the base class receives.
		/// </summary>
		protected override string Table { get { return this.m_Table; } }
		private string m_Table = "CashFlowAdjustedJournalData" ;
		/// <summary>
		/// The new modifier hides a TableName inherited from TableGateway. Being a const, it keeps
		/// the default name even for an instance built with a different table, so code that reads
		/// TableName does not follow the constructor argument.
		/// </summary>
		public new const string TableName = "CashFlowAdjustedJournalData";
		public const string CashFlowAdjustedJournalData = "CashFlowAdjustedJournalData";

		protected override string[] Columns { get { return s_Columns; } }
		/// <summary>
		/// Order here matches the order in which Insert and Update add their parameters, from Id
		/// through UpdateTime. Keep the three in step when editing.
		/// </summary>
		private static string[] s_Columns = new string[]{"Id", "HeaderId", "MgrId", "Number", "DrCrMode", "Date", "State", "LineNumber", "KmkId", "HojoId", "ShoId", "BuId", "Money", "MatchLineNumber", "MatchKmkId", "MatchHojoId", "MatchShoId", "MatchBuId", "Reserve1", "Reserve2", "Reserve3", "UpdateTime"};

		public CashFlowAdjustedJournalDataGateway()
		{
		}

		/// <summary>
		/// Lets one gateway class serve another table with the same layout.
		/// </summary>
		public CashFlowAdjustedJournalDataGateway(string table)
		{
			// A null or empty argument keeps the default. For example, new
			// CashFlowAdjustedJournalDataGateway("") still targets CashFlowAdjustedJournalData,
			// while passing "X" makes Table return "X".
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
			// The single @Id parameter feeds the base's key-lookup query. The returned reader
			// stays open on the database side, so the caller should close or dispose it when
			// finished.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			return this.ExecuteReader(this.SelectByKeysQuery, paramList);
		}

		// ---------------------------------------------------------------
		/// <summary>
		/// テーブルにレコードを追加し、追加したレコードの件数を返します。
		/// </summary>
		// ---------------------------------------------------------------
		public virtual int Insert(object id, object headerId, object mgrId, object number, object drCrMode, object date, object state, object lineNumber, object kmkId, object hojoId, object shoId, object buId, object money, object matchLineNumber, object matchKmkId, object matchHojoId, object matchShoId, object matchBuId, object reserve1, object reserve2, object reserve3, object updateTime)
		{
			// Every argument is typed object so a caller can pass either a value or a database
			// null marker. The DbType given alongside each one fixes how it is sent, not the C#
			// type of the argument.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			paramList.Add(DatabaseFactory.CreateParameter("@Number", DbType.Int32, number));
			// DrCrMode, and State below, go out as Int16, so their values must fit from -32768 to
			// 32767. The other identifiers use Int32.
			paramList.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
			// Date is sent as an integer, not a DateTime. UpdateTime is the only column in this
			// table bound as DbType.DateTime.
			paramList.Add(DatabaseFactory.CreateParameter("@Date", DbType.Int32, date));
			paramList.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
			paramList.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			paramList.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
			paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			// Money is the only monetary column and uses DbType.Currency rather than Decimal.
			paramList.Add(DatabaseFactory.CreateParameter("@Money", DbType.Currency, money));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchLineNumber", DbType.Int32, matchLineNumber));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchKmkId", DbType.Int32, matchKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchHojoId", DbType.Int32, matchHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchShoId", DbType.Int32, matchShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchBuId", DbType.Int32, matchBuId));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// Per the summary, the affected-row count comes back, so a caller can compare it with
			// 1 to confirm the insert.
			return this.ExecuteCommand(this.InsertCommand, paramList);
		}

		// ---------------------------------------------------------------
		/// <summary>
		/// テーブルのレコードを更新し、更新したレコードの件数を返します。
		/// </summary>
		// ---------------------------------------------------------------
		public virtual int Update(object id, object headerId, object mgrId, object number, object drCrMode, object date, object state, object lineNumber, object kmkId, object hojoId, object shoId, object buId, object money, object matchLineNumber, object matchKmkId, object matchHojoId, object matchShoId, object matchBuId, object reserve1, object reserve2, object reserve3, object updateTime)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			// The signature demands a value for every column, including the key. A caller changing
			// one field must therefore still pass the current values of all the others.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			paramList.Add(DatabaseFactory.CreateParameter("@Number", DbType.Int32, number));
			paramList.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
			paramList.Add(DatabaseFactory.CreateParameter("@Date", DbType.Int32, date));
			paramList.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
			paramList.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			paramList.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
			paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			paramList.Add(DatabaseFactory.CreateParameter("@Money", DbType.Currency, money));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchLineNumber", DbType.Int32, matchLineNumber));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchKmkId", DbType.Int32, matchKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchHojoId", DbType.Int32, matchHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchShoId", DbType.Int32, matchShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchBuId", DbType.Int32, matchBuId));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// A result of 0 means no row was affected, which a caller can use to detect a missing
			// Id.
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

			// Unlike the other methods, Delete writes its own SQL, naming the table through
			// TableForArea rather than Table. Only the table name is concatenated into the text;
			// the id itself stays a bound parameter.
			StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");
			// Deleting an Id that does not exist affects no rows, so the count comes back as 0
			// instead of raising an error in this code.
			return this.ExecuteCommand(query, paramList);
		}

	}
}
