/*
 * Maps the UkagaiPatternEntry table, or a table name passed to the constructor, for the
 * TableGateway base class. It supplies the table name, a fixed 36-column list and an empty key
 * list, and it issues its own INSERT, UPDATE and DELETE calls. Insert and Update turn 36 boxed
 * arguments into typed parameters named after the columns. They then run the base class's
 * InsertCommand or UpdateCommand through ExecuteCommand. The two Delete overloads build their SQL
 * text here against TableForArea: one removes the rows of one PatternId, the other removes every
 * row. The only per-instance state is the table name set at construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	// * INSERT文の自動生成対象から除外します。
	// * UPDATE文の自動生成対象から除外します。
	// * DELETE文(キー指定なし)以外を自動生成対象から除外します。
	internal class UkagaiPatternEntryGateway : TableGateway
	{
		public virtual int Delete(int patternId)
		{
			IList<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Unlike the parameters in Insert and Update, this one is created through the
			// two-argument CreateParameter overload, with no DbType given.
			parameters.Add(DatabaseFactory.CreateParameter("@PatternId", patternId));
			// A table identifier cannot be a bound parameter, so the name from TableForArea is
			// joined into the SQL text and only the PatternId value travels as @PatternId.
			StringBuilder queryBuilder = new StringBuilder(String.Concat("DELETE FROM " , this.TableForArea , " WHERE PatternId = @PatternId"));
			return base.ExecuteCommand(queryBuilder, parameters);			
		}

		/// <summary>
		/// Starts as the default name and is replaced only by the string constructor when it
		/// receives a non-empty name; Table returns it.
		/// </summary>
		private string m_Table = "UkagaiPatternEntry";
		/// <summary>
		/// Unlike Table, this constant ignores the constructor argument: it stays
		/// "UkagaiPatternEntry" even when m_Table holds another name.
		/// </summary>
		public new const string TableName = "UkagaiPatternEntry";
    
		protected override string Table
		{
			get
			{
				return m_Table;
			}
		}

		/// <summary>
		/// The order here matches the parameter order in Insert and Update, and each parameter name
		/// there is the entry with an @ prefix, so a column added or renamed here has a matching
		/// parameter line in both methods.
		/// </summary>
		private static string[] s_Columns = {
				"PatternId",
				"LineNumber",
				"DrBuId",
				"DrKmkId",
				"DrHojoId",
				"DrShoId",
				"DrTaxClassId",
				"DrMoney",
				"CrBuId",
				"CrKmkId",
				"CrHojoId",
				"CrShoId",
				"CrTaxClassId",
				"CrMoney",
				"Summary",
				"LabelId",
				"LabelString",
				"DrTaxCalcMode",
				"CrTaxCalcMode",
				"Number1",
				"Number2",
				"ReserveStr1",
				"ReserveStr2",
				"ReserveStr3",
				"ReserveStr4",
				"ReserveStr5",
				"ReserveInt1",
				"ReserveInt2",
				"ReserveInt3",
				"ReserveInt4",
				"ReserveInt5",
				"ReserveMoney1",
				"ReserveMoney2",
				"ReserveMoney3",
				"ReserveMoney4",
				"ReserveMoney5"};

		/// <summary>
		/// Returns the static array, so every instance hands the base class the same array object.
		/// </summary>
		protected override string[] Columns
		{
			get
			{
				return s_Columns;
			}
		}


		/// <summary>
		/// Keeps the default table name UkagaiPatternEntry.
		/// </summary>
		public UkagaiPatternEntryGateway() { }
		public UkagaiPatternEntryGateway(String table)
		{
		    // A null or empty name keeps the default, so passing "" or null addresses
		    // UkagaiPatternEntry, while passing "PatternWork" makes Table return "PatternWork".
		    if (!String.IsNullOrEmpty(table))
		    {
		        this.m_Table = table;
		    }
		}

		/// <summary>
		/// No column is declared as a key; the keyed Delete above names PatternId in its own SQL
		/// instead of relying on Keys.
		/// </summary>
		private static string[] s_Keys = { };

		protected override string[] Keys
		{
			get
			{
				return s_Keys;
			}
		}
		/// <param name="patternId">(Int32)科目伝票パターンID　（互換項目）</param>
		/// <param name="lineNumber">(Int32)行　（互換項目）</param>
		/// <param name="drBuId">(Int32)借方部門ID　（互換項目）</param>
		/// <param name="drKmkId">(Int32)借方科目ID　（互換項目）</param>
		/// <param name="drHojoId">(Int32)借方補助科目ID　（互換項目）</param>
		/// <param name="drShoId">(Int32)借方消費税区分　（互換項目）</param>
		/// <param name="drTaxClassId">(Int32)借方消費税ID　（互換項目）</param>
		/// <param name="drMoney">(Decimal)借方金額　（互換項目）</param>
		/// <param name="crBuId">(Int32)貸方部門ID　（互換項目）</param>
		/// <param name="crKmkId">(Int32)貸方科目ID　（互換項目）</param>
		/// <param name="crHojoId">(Int32)貸方補助科目ID　（互換項目）</param>
		/// <param name="crShoId">(Int32)貸方消費税区分　（互換項目）</param>
		/// <param name="crTaxClassId">(Int32)貸方消費税ID　（互換項目）</param>
		/// <param name="crMoney">(Decimal)貸方金額　（互換項目）</param>
		/// <param name="summary">(String)摘要　（互換項目）</param>
		/// <param name="labelId">(Int32)条件式ID　（互換項目）</param>
		/// <param name="labelString">(String)条件式名称　（互換項目）</param>
		/// <param name="drTaxCalcMode">(Int16)借方消費税計算区分　（互換項目）</param>
		/// <param name="crTaxCalcMode">(Int16)貸方消費税計算区分　（互換項目）</param>
		/// <param name="number1">(String)伝票№1（伝票№）　（互換項目）</param>
		/// <param name="number2">(String)伝票№2（入出区分）　（互換項目）</param>
		/// <param name="reserveStr1">(String)予備項目（借方確定日付）　</param>
		/// <param name="reserveStr2">(String)予備項目（貸方確定日付）　</param>
		/// <param name="reserveStr3">(String)予備項目（同時入力日付）　</param>
		/// <param name="reserveStr4">(String)予備項目　</param>
		/// <param name="reserveStr5">(String)予備項目　</param>
		/// <param name="reserveInt1">(Int32)予備項目（借方修正仕訳ＩＤ）　</param>
		/// <param name="reserveInt2">(Int32)予備項目（貸方修正仕訳ＩＤ）　</param>
		/// <param name="reserveInt3">(Int32)予備項目（消費税取込ＩＤ）　</param>
		/// <param name="reserveInt4">(Int32)予備項目（借方補助」区分＋」借方」補助ＩＤ大）　</param>
		/// <param name="reserveInt5">(Int32)予備項目　</param>
		/// <param name="reserveMoney1">(Decimal)予備項目　</param>
		/// <param name="reserveMoney2">(Decimal)予備項目　</param>
		/// <param name="reserveMoney3">(Decimal)予備項目　</param>
		/// <param name="reserveMoney4">(Decimal)予備項目　</param>
		/// <param name="reserveMoney5">(Decimal)予備項目　</param>
		public virtual int Insert(object patternId, 
				object lineNumber, 
				object drBuId, 
				object drKmkId, 
				object drHojoId, 
				object drShoId, 
				object drTaxClassId, 
				object drMoney, 
				object crBuId, 
				object crKmkId, 
				object crHojoId, 
				object crShoId, 
				object crTaxClassId, 
				object crMoney, 
				object summary, 
				object labelId, 
				object labelString, 
				object drTaxCalcMode, 
				object crTaxCalcMode, 
				object number1, 
				object number2, 
				object reserveStr1, 
				object reserveStr2, 
				object reserveStr3, 
				object reserveStr4, 
				object reserveStr5, 
				object reserveInt1, 
				object reserveInt2, 
				object reserveInt3, 
				object reserveInt4, 
				object reserveInt5, 
				object reserveMoney1, 
				object reserveMoney2, 
				object reserveMoney3, 
				object reserveMoney4, 
				object reserveMoney5)
		{
			// Binds all 36 arguments in column order and runs the base class's InsertCommand. The
			// arguments are typed object so any boxed value can be passed, and the DbType given to
			// CreateParameter declares the database type, for example Int32 for ids and Currency
			// for amounts.
			IList<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// PatternId is the column the keyed Delete filters on, so every line inserted with the
			// same value is removed together.
			parameters.Add(DatabaseFactory.CreateParameter("@PatternId", DbType.Int32, patternId));
			parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			// The Dr columns come as a block of six (BuId, KmkId, HojoId, ShoId, TaxClassId,
			// Money), and the Cr block below repeats the same six in the same order.
			parameters.Add(DatabaseFactory.CreateParameter("@DrBuId", DbType.Int32, drBuId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, drKmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, drHojoId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrShoId", DbType.Int32, drShoId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
			// Amounts use DbType.Currency; DrMoney, CrMoney and the five ReserveMoney parameters
			// all share it.
			parameters.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@CrBuId", DbType.Int32, crBuId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, crKmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, crHojoId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, crShoId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
			// String parameters carry a size with the value: 256 for Summary, 30 for LabelString,
			// 6 for Number1, 23 for Number2 and 128 for each ReserveStr.
			parameters.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, summary));
			parameters.Add(DatabaseFactory.CreateParameter("@LabelId", DbType.Int32, labelId));
			parameters.Add(DatabaseFactory.CreateParameter("@LabelString", DbType.String, 30, labelString));
			// The two TaxCalcMode columns are the only Int16 parameters in this table; every other
			// integer here is Int32.
			parameters.Add(DatabaseFactory.CreateParameter("@DrTaxCalcMode", DbType.Int16, drTaxCalcMode));
			parameters.Add(DatabaseFactory.CreateParameter("@CrTaxCalcMode", DbType.Int16, crTaxCalcMode));
			parameters.Add(DatabaseFactory.CreateParameter("@Number1", DbType.String, 6, number1));
			parameters.Add(DatabaseFactory.CreateParameter("@Number2", DbType.String, 23, number2));
			// All five ReserveStr parameters share the 128 size.
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr1", DbType.String, 128, reserveStr1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr2", DbType.String, 128, reserveStr2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr3", DbType.String, 128, reserveStr3));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr4", DbType.String, 128, reserveStr4));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr5", DbType.String, 128, reserveStr5));
			// ReserveInt1 to ReserveInt5 use Int32, like the id columns.
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt1", DbType.Int32, reserveInt1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt2", DbType.Int32, reserveInt2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt3", DbType.Int32, reserveInt3));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt4", DbType.Int32, reserveInt4));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt5", DbType.Int32, reserveInt5));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney3", DbType.Currency, reserveMoney3));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney4", DbType.Currency, reserveMoney4));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney5", DbType.Currency, reserveMoney5));
			// InsertCommand comes from the base class, and ExecuteCommand's return value is passed
			// straight back to the caller.
			return base.ExecuteCommand(InsertCommand, parameters);
		}
		/// <summary>
		/// Builds the same 36 parameters as Insert, with the same names, types and sizes, and then
		/// runs UpdateCommand instead of InsertCommand. A type or size changed in Insert is not
		/// picked up here unless it is edited too.
		/// </summary>
		public virtual int Update(object patternId, 
				object lineNumber, 
				object drBuId, 
				object drKmkId, 
				object drHojoId, 
				object drShoId, 
				object drTaxClassId, 
				object drMoney, 
				object crBuId, 
				object crKmkId, 
				object crHojoId, 
				object crShoId, 
				object crTaxClassId, 
				object crMoney, 
				object summary, 
				object labelId, 
				object labelString, 
				object drTaxCalcMode, 
				object crTaxCalcMode, 
				object number1, 
				object number2, 
				object reserveStr1, 
				object reserveStr2, 
				object reserveStr3, 
				object reserveStr4, 
				object reserveStr5, 
				object reserveInt1, 
				object reserveInt2, 
				object reserveInt3, 
				object reserveInt4, 
				object reserveInt5, 
				object reserveMoney1, 
				object reserveMoney2, 
				object reserveMoney3, 
				object reserveMoney4, 
				object reserveMoney5)
		{
			// The parameter order and types match Insert line for line, starting with PatternId
			// and LineNumber.
			IList<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@PatternId", DbType.Int32, patternId));
			parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@DrBuId", DbType.Int32, drBuId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, drKmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, drHojoId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrShoId", DbType.Int32, drShoId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
			parameters.Add(DatabaseFactory.CreateParameter("@CrBuId", DbType.Int32, crBuId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, crKmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, crHojoId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, crShoId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
			// The string sizes are the same as in Insert: 256 for Summary, 30 for LabelString, 6
			// and 23 for the two Number columns, and 128 for each ReserveStr.
			parameters.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, summary));
			parameters.Add(DatabaseFactory.CreateParameter("@LabelId", DbType.Int32, labelId));
			parameters.Add(DatabaseFactory.CreateParameter("@LabelString", DbType.String, 30, labelString));
			parameters.Add(DatabaseFactory.CreateParameter("@DrTaxCalcMode", DbType.Int16, drTaxCalcMode));
			parameters.Add(DatabaseFactory.CreateParameter("@CrTaxCalcMode", DbType.Int16, crTaxCalcMode));
			parameters.Add(DatabaseFactory.CreateParameter("@Number1", DbType.String, 6, number1));
			parameters.Add(DatabaseFactory.CreateParameter("@Number2", DbType.String, 23, number2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr1", DbType.String, 128, reserveStr1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr2", DbType.String, 128, reserveStr2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr3", DbType.String, 128, reserveStr3));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr4", DbType.String, 128, reserveStr4));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveStr5", DbType.String, 128, reserveStr5));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt1", DbType.Int32, reserveInt1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt2", DbType.Int32, reserveInt2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt3", DbType.Int32, reserveInt3));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt4", DbType.Int32, reserveInt4));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveInt5", DbType.Int32, reserveInt5));
			// Currency again for the five reserve amounts, as for DrMoney and CrMoney.
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney3", DbType.Currency, reserveMoney3));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney4", DbType.Currency, reserveMoney4));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney5", DbType.Currency, reserveMoney5));
			// The base class's UpdateCommand is the only part that differs from Insert.
			return base.ExecuteCommand(UpdateCommand, parameters);
		}
		/// <summary>
		/// Removes every row of the table, because the statement has no WHERE clause.
		/// </summary>
		public virtual int Delete()
		{
			// The list stays empty because the statement has no placeholders.
			IList<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// TableForArea, the same name source as the keyed Delete, is the only variable part of
			// the statement.
			StringBuilder queryBuilder = new StringBuilder(String.Concat("DELETE FROM " , this.TableForArea));
			return base.ExecuteCommand(queryBuilder, parameters);			
		}
	}
}
