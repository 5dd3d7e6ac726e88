/*
 * Reads and writes rows of the JournalDataFCInfo table, keyed by Id. Its ten columns link a
 * journal header, a debit/credit mode and a line number to a foreign currency, an exchange-rate
 * reference, a rate and two amounts. The TableGateway base receives the table name, columns and
 * keys through overrides, and runs its prepared select, insert and update statements with the
 * parameter lists built here. Delete writes its own statement.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.DataAccess;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	///A Table Gateway for Table: JournalDataFCInfo
	///</summary>
	internal class JournalDataFCInfoGateway : TableGateway
	{
		protected override string Table
		{
			get{ return m_Table;}
		}

		protected override string[] Columns
		{
			get{ return s_Columns;}
		}
		/// <summary>
		/// The default table name; only a non-empty alias from the second constructor replaces it.
		/// </summary>
		private string  m_Table = "JournalDataFCInfo";

		//default constructor
		public JournalDataFCInfoGateway()
		{
		}

		// constructor to set the table with an alias
		public JournalDataFCInfoGateway(string table):base()
		{
			// A null or empty alias keeps the default name.
			if(!String.IsNullOrEmpty(table))
				m_Table = table;
		}
			
		protected override string[] Keys
		{
			get{ return s_Keys;}
		}
		
		/// <summary>
		/// Looks up a row by Id, the single key column.
		/// </summary>
		public virtual IDataReader Select(Int32 id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Id", DbType.Int32, id));
			return this.ExecuteReader (SelectByKeysQuery, parameters );
		}
		
		/// <summary>
		/// Builds ten parameters matching s_Columns by name. Rate shares the Currency DbType with
		/// Money and TaxMoney, and DrCrMode is the only Int16. UpdateTime comes from the caller, as
		/// nothing here sets it.
		/// </summary>
		public virtual int Insert(object id, object journalHeaderId, object drCrMode, object lineNumber, object foreignCurrencyId, object exchangeRateId, object rate, object money, object taxMoney, object updateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Id", System.Data.DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "JournalHeaderId", System.Data.DbType.Int32, journalHeaderId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "DrCrMode", System.Data.DbType.Int16, drCrMode));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "LineNumber", System.Data.DbType.Int32, lineNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "ForeignCurrencyId", System.Data.DbType.Int32, foreignCurrencyId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "ExchangeRateId", System.Data.DbType.Int32, exchangeRateId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Rate", System.Data.DbType.Currency, rate));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Money", System.Data.DbType.Currency, money));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "TaxMoney", System.Data.DbType.Currency, taxMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "UpdateTime", System.Data.DbType.DateTime, updateTime));
			// execute
			return this.ExecuteCommand(InsertCommand, parameters);
		}
		
		/// <summary>
		/// Uses the same ten parameters as Insert, so both lists must change together whenever a
		/// column is added or retyped.
		/// </summary>
		public virtual int Update(object id, object journalHeaderId, object drCrMode, object lineNumber, object foreignCurrencyId, object exchangeRateId, object rate, object money, object taxMoney, object updateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Id", System.Data.DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "JournalHeaderId", System.Data.DbType.Int32, journalHeaderId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "DrCrMode", System.Data.DbType.Int16, drCrMode));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "LineNumber", System.Data.DbType.Int32, lineNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "ForeignCurrencyId", System.Data.DbType.Int32, foreignCurrencyId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "ExchangeRateId", System.Data.DbType.Int32, exchangeRateId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Rate", System.Data.DbType.Currency, rate));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Money", System.Data.DbType.Currency, money));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "TaxMoney", System.Data.DbType.Currency, taxMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "UpdateTime", System.Data.DbType.DateTime, updateTime));
			// execute
			return this.ExecuteCommand(UpdateCommand, parameters);
		}
			
		
		/// <summary>
		/// Removes at most one row, the one with this Id.
		/// </summary>
		public virtual int Delete(Int32 id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>(); 
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Id", DbType.Int32, id));
			StringBuilder deleteCommand = new StringBuilder( "DELETE FROM " + TableForArea + " WHERE Id = @Id " );
			return this.ExecuteCommand (deleteCommand, parameters );
		}
		
		//Variable for declaring Table Columns
		
		private static string[] s_Columns
            = {
				"Id", 
				"JournalHeaderId", 
				"DrCrMode", 
				"LineNumber", 
				"ForeignCurrencyId", 
				"ExchangeRateId", 
				"Rate", 
				"Money", 
				"TaxMoney", 
				"UpdateTime" 
			};
			
		/// <summary>
		/// Id alone is the key. JournalHeaderId and LineNumber are ordinary columns here, so
		/// nothing in this class keeps their pairs unique.
		/// </summary>
		private static string[] s_Keys 
            = { "Id" };
	}
}
