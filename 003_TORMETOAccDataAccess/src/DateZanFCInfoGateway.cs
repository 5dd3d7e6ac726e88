/*
 * Reads and writes rows of the DateZanFCInfo table, keyed by Id. Its twenty-one columns cover an
 * integer date, several Id references, class columns, eight money columns and an update time.
 * Overrides of Table, Columns and Keys give the TableGateway base the table name and its lists.
 * Select, Insert and Update pass their parameters to the base's prepared statements, and Delete
 * writes its own DELETE against TableForArea. Unlike the AllocationCalculatedItem gateways, this
 * class declares no TableName constant, so the table name is available only through Table.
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
	///A Table Gateway for Table: DateZanFCInfo
	///</summary>
	internal class DateZanFCInfoGateway : TableGateway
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
		/// The default table name, replaced only when the second constructor receives a non-empty
		/// alias.
		/// </summary>
		private string  m_Table = "DateZanFCInfo";

		//default constructor
		public DateZanFCInfoGateway()
		{
		}

		// constructor to set the table with an alias
		public DateZanFCInfoGateway(string table):base()
		{
			// A null or empty alias keeps the default.
			if(!String.IsNullOrEmpty(table))
				m_Table = table;
		}
			
		protected override string[] Keys
		{
			get{ return s_Keys;}
		}
		
		/// <summary>
		/// Looks up a row by Id alone, the only entry in s_Keys.
		/// </summary>
		public virtual IDataReader Select(Int32 id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Id", DbType.Int32, id));
			return this.ExecuteReader (SelectByKeysQuery, parameters );
		}
		
		/// <summary>
		/// Creates one parameter per column, named as in s_Columns, 21 in all. JournalClass,
		/// ManageClass and CombinationMode are Int16, and the remaining identifier and class
		/// columns are Int32.
		/// </summary>
		public virtual int Insert(object id, object date, object journalClass, object dateClass, object manageClass, object buId, object kmkId, object hojoId, object taxClassId, object drMoney, object crMoney, object drTaxMoney, object crTaxMoney, object hsId, object combinationMode, object foreignCurrencyId, object drFCMoney, object crFCMoney, object drFCTaxMoney, object crFCTaxMoney, object updateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Id", System.Data.DbType.Int32, id));
			// Date is sent as Int32, not DateTime, so callers pass its integer form. This column
			// is also the one the monthly query elsewhere compares against period bounds.
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Date", System.Data.DbType.Int32, date));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "JournalClass", System.Data.DbType.Int16, journalClass));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "DateClass", System.Data.DbType.Int32, dateClass));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "ManageClass", System.Data.DbType.Int16, manageClass));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "BuId", System.Data.DbType.Int32, buId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "KmkId", System.Data.DbType.Int32, kmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "HojoId", System.Data.DbType.Int32, hojoId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "TaxClassId", System.Data.DbType.Int32, taxClassId));
			// All eight Dr/Cr amounts use the Currency DbType, the local-currency four here and
			// the four FC amounts further down.
			parameters.Add(DatabaseFactory.CreateParameter("@" + "DrMoney", System.Data.DbType.Currency, drMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "CrMoney", System.Data.DbType.Currency, crMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "DrTaxMoney", System.Data.DbType.Currency, drTaxMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "CrTaxMoney", System.Data.DbType.Currency, crTaxMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "HsId", System.Data.DbType.Int32, hsId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "CombinationMode", System.Data.DbType.Int16, combinationMode));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "ForeignCurrencyId", System.Data.DbType.Int32, foreignCurrencyId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "DrFCMoney", System.Data.DbType.Currency, drFCMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "CrFCMoney", System.Data.DbType.Currency, crFCMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "DrFCTaxMoney", System.Data.DbType.Currency, drFCTaxMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "CrFCTaxMoney", System.Data.DbType.Currency, crFCTaxMoney));
			// UpdateTime is passed like any other value. Nothing here sets it, so the caller
			// supplies the timestamp.
			parameters.Add(DatabaseFactory.CreateParameter("@" + "UpdateTime", System.Data.DbType.DateTime, updateTime));
			// execute
			return this.ExecuteCommand(InsertCommand, parameters);
		}
		
		/// <summary>
		/// Builds the same 21 parameters as Insert, in the same order, for the base's
		/// UpdateCommand. A change to one list has to be copied to the other.
		/// </summary>
		public virtual int Update(object id, object date, object journalClass, object dateClass, object manageClass, object buId, object kmkId, object hojoId, object taxClassId, object drMoney, object crMoney, object drTaxMoney, object crTaxMoney, object hsId, object combinationMode, object foreignCurrencyId, object drFCMoney, object crFCMoney, object drFCTaxMoney, object crFCTaxMoney, object updateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Id", System.Data.DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "Date", System.Data.DbType.Int32, date));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "JournalClass", System.Data.DbType.Int16, journalClass));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "DateClass", System.Data.DbType.Int32, dateClass));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "ManageClass", System.Data.DbType.Int16, manageClass));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "BuId", System.Data.DbType.Int32, buId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "KmkId", System.Data.DbType.Int32, kmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "HojoId", System.Data.DbType.Int32, hojoId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "TaxClassId", System.Data.DbType.Int32, taxClassId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "DrMoney", System.Data.DbType.Currency, drMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "CrMoney", System.Data.DbType.Currency, crMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "DrTaxMoney", System.Data.DbType.Currency, drTaxMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "CrTaxMoney", System.Data.DbType.Currency, crTaxMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "HsId", System.Data.DbType.Int32, hsId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "CombinationMode", System.Data.DbType.Int16, combinationMode));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "ForeignCurrencyId", System.Data.DbType.Int32, foreignCurrencyId));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "DrFCMoney", System.Data.DbType.Currency, drFCMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "CrFCMoney", System.Data.DbType.Currency, crFCMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "DrFCTaxMoney", System.Data.DbType.Currency, drFCTaxMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "CrFCTaxMoney", System.Data.DbType.Currency, crFCTaxMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@" + "UpdateTime", System.Data.DbType.DateTime, updateTime));
			// execute
			return this.ExecuteCommand(UpdateCommand, parameters);
		}
			
		
		/// <summary>
		/// Removes at most one row, the one with a matching Id, since Id is the whole key.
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
				"Date", 
				"JournalClass", 
				"DateClass", 
				"ManageClass", 
				"BuId", 
				"KmkId", 
				"HojoId", 
				"TaxClassId", 
				"DrMoney", 
				"CrMoney", 
				"DrTaxMoney", 
				"CrTaxMoney", 
				"HsId", 
				"CombinationMode", 
				"ForeignCurrencyId", 
				"DrFCMoney", 
				"CrFCMoney", 
				"DrFCTaxMoney", 
				"CrFCTaxMoney", 
				"UpdateTime" 
			};
			
		/// <summary>
		/// Id is the sole key, used by Select and Delete.
		/// </summary>
		private static string[] s_Keys 
            = { "Id" };
	}
}
