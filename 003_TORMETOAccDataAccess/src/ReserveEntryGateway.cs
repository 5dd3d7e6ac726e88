/*
 * Reads and writes rows of the ReserveEntry table. Each row is one numbered line of a reservation,
 * with paired Dr and Cr column groups, and is identified by ReserveId together with LineNumber, so
 * one reservation can own many lines. The overridden Table, Columns and Keys properties give the
 * inherited TableGateway this instance's table name, column list and key list. Select, Insert and
 * Update build typed parameter lists and run them with command text inherited from the base class.
 * Both Delete overloads write their own DELETE statement against TableForArea, and the
 * one-argument overload removes every line of a reservation at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework.DB;
using BusinessEntity = TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Key;

namespace TORMETO.Acc.DataAccess
{
	using System.Data.SqlClient;
	
	/// <summary>
	/// Each instance works on the one table name held in m_Table. Everything else it uses is static
	/// and shared by all instances.
	/// </summary>
	internal class ReserveEntryGateway : TableGateway
	{
		/// <summary>
		/// 予約IDにて削除するメソッド
		/// </summary>
		///
		public virtual int Delete(int ReserveId)
		{
            // No DbType is given in this call, so the parameter's type is left to this
            // CreateParameter overload. The two-argument Delete instead passes DbType.Int32 in a
            // typed list.
            ArrayList parameters = new ArrayList();
            parameters.Add(DatabaseFactory.CreateParameter("@ReserveId", ReserveId));
            
            StringBuilder sqlstr = new StringBuilder("DELETE FROM " + TableForArea + " WHERE ReserveId = @ReserveId ");
			
			// Hands back ExecuteCommand's integer result unchanged.
			return ExecuteCommand(sqlstr,parameters);
		}

		/// <summary>
		/// Returns this instance's table name: either the default or the one given to the
		/// constructor.
		/// </summary>
		protected override string Table 
		{ 
			get 
			{
				return m_Table;
			}
		}
		
		/// <summary>
		/// Returns the shared s_Columns list. Insert and Update add their parameters in the same
		/// order as this list.
		/// </summary>
		protected override string[] Columns
		{
			get
			{
				return s_Columns;
			}
		}

		/// <summary>
		/// This is an instance field, so gateways for differently named tables can exist side by
		/// side. Only the constructor overwrites it.
		/// </summary>
		private string m_Table = "ReserveEntry";
		/// <summary>
		/// Column-name constants listed alphabetically, for callers to refer to columns. Nothing in
		/// this class reads them, and their order differs from s_Columns.
		/// </summary>
		public static class ColumnMap
		{
		    public const string CrBuId = "CrBuId";
		    public const string CrHojoId = "CrHojoId";
		    public const string CrKmkId = "CrKmkId";
		    public const string CrMoney = "CrMoney";
		    public const string CrShoId = "CrShoId";
		    public const string CrTaxCalcMode = "CrTaxCalcMode";
		    public const string CrTaxClassId = "CrTaxClassId";
		    public const string DrBuId = "DrBuId";
		    public const string DrHojoId = "DrHojoId";
		    public const string DrKmkId = "DrKmkId";
		    public const string DrMoney = "DrMoney";
		    public const string DrShoId = "DrShoId";
		    public const string DrTaxCalcMode = "DrTaxCalcMode";
		    public const string DrTaxClassId = "DrTaxClassId";
		    public const string InTranType = "InTranType";
		    public const string LabelId = "LabelId";
		    public const string LabelString = "LabelString";
		    public const string LineNumber = "LineNumber";
		    public const string Number1 = "Number1";
		    public const string Number2 = "Number2";
		    public const string Reserve1 = "Reserve1";
		    public const string Reserve2 = "Reserve2";
		    public const string Reserve3 = "Reserve3";
		    public const string ReserveId = "ReserveId";
		    public const string Summary = "Summary";
		}
		/// <summary>
		/// This constant stays "ReserveEntry" even when an instance was built with a different
		/// table name.
		/// </summary>
		public static class TableMap
		{
		    public const string Name = "ReserveEntry";
		}

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public ReserveEntryGateway() { }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="table">テーブル名</param>
		/// このテーブルのデフォルトの名前はReserveEntryです。
		/// <br>複数の会社を渡ってアクセスする場合、</br>
		/// <br>会社ごとに名前の違うReserveEntryテーブルの処理を行うには、</br>
		/// <br>名前を指定のうえ処理を行ってください。</br>
		/// <br>　例：会社１のReserveEntry⇒ReserveEntry、会社２のReserveEntry⇒ReserveEntry2、会社３のReserveEntry→ReserveEntry3　。。。。</br>
		public ReserveEntryGateway(string table)
		{
			// A null or empty name keeps the default "ReserveEntry". Any other string, such as
			// "ReserveEntry2", becomes what Table returns from then on.
			if ( !String.IsNullOrEmpty( table ) ) {
				m_Table = table;
			}
		}
		
		
		/// <summary>
		/// The composite key of ReserveId and LineNumber. Select and the two-argument Delete supply
		/// exactly these two values.
		/// </summary>
		protected override string[] Keys
		{
			get
			{
				return s_Keys;
			}
		}

		/// <summary>
		/// キーにてテーブルを読み込んだデータリーダを返すメソッド
		/// </summary>
		///
		public virtual System.Data.IDataReader Select(int reserveId, int lineNumber)
		{
			// Both key values are bound as Int32, under names that match the key columns. The
			// query text is SelectByKeysQuery, inherited from the base class.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveId",  DbType.Int32,reserveId));
			parameters.Add(DatabaseFactory.CreateParameter("@LineNumber",  DbType.Int32,lineNumber));

            // Nothing here closes the returned reader, so the caller should dispose it.
            return ExecuteReader(SelectByKeysQuery, parameters);
		}

		/// <summary>
		/// データリーダの内容を挿入するメソッド
		/// </summary>
		///
		public virtual int Insert(
			object reserveId, 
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
			object inTranType, 
			object reserve1, 
			object reserve2, 
			object reserve3, 
			object drTaxCalcMode, 
			object crTaxCalcMode, 
			object number1, 
			object number2
		)
		{
			// All 25 arguments are typed object, so callers can pass boxed values or DBNull.Value.
			// The DbType given to each parameter states the column type. Parameters are added in
			// s_Columns order.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add( DatabaseFactory.CreateParameter("@ReserveId",  DbType.Int32,reserveId ));
			parameters.Add( DatabaseFactory.CreateParameter("@LineNumber",  DbType.Int32,lineNumber ));
			parameters.Add( DatabaseFactory.CreateParameter("@DrBuId",  DbType.Int32,drBuId ));
			parameters.Add( DatabaseFactory.CreateParameter("@DrKmkId",  DbType.Int32,drKmkId ));
			parameters.Add( DatabaseFactory.CreateParameter("@DrHojoId",  DbType.Int32,drHojoId ));
			parameters.Add( DatabaseFactory.CreateParameter("@DrShoId",  DbType.Int32,drShoId ));
			parameters.Add( DatabaseFactory.CreateParameter("@DrTaxClassId",  DbType.Int32,drTaxClassId ));
			// Money amounts are bound as DbType.Currency, a fixed-point type, not as integers. The
			// same applies to CrMoney below.
			parameters.Add( DatabaseFactory.CreateParameter("@DrMoney",  DbType.Currency,drMoney ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrBuId",  DbType.Int32,crBuId ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrKmkId",  DbType.Int32,crKmkId ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrHojoId",  DbType.Int32,crHojoId ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrShoId",  DbType.Int32,crShoId ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrTaxClassId",  DbType.Int32,crTaxClassId ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrMoney",  DbType.Currency,crMoney ));
			// String parameters carry explicit sizes: Summary 256, LabelString 30, Number1 6 and
			// Number2 23.
			parameters.Add( DatabaseFactory.CreateParameter("@Summary",  DbType.String,256,summary ));
			parameters.Add( DatabaseFactory.CreateParameter("@LabelId",  DbType.Int32,labelId ));
			parameters.Add( DatabaseFactory.CreateParameter("@LabelString",  DbType.String,30,labelString ));
			// InTranType and both TaxCalcMode values are bound as Int16, so only values from
			// -32768 to 32767 fit.
			parameters.Add( DatabaseFactory.CreateParameter("@InTranType",  DbType.Int16,inTranType ));
			parameters.Add( DatabaseFactory.CreateParameter("@Reserve1",  DbType.Int32,reserve1 ));
			parameters.Add( DatabaseFactory.CreateParameter("@Reserve2",  DbType.Int32,reserve2 ));
			parameters.Add( DatabaseFactory.CreateParameter("@Reserve3",  DbType.Int32,reserve3 ));
			parameters.Add( DatabaseFactory.CreateParameter("@DrTaxCalcMode",  DbType.Int16,drTaxCalcMode ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrTaxCalcMode",  DbType.Int16,crTaxCalcMode ));
			parameters.Add( DatabaseFactory.CreateParameter("@Number1",  DbType.String,6,number1 ));
			parameters.Add( DatabaseFactory.CreateParameter("@Number2",  DbType.String,23,number2 ));

            // The command text is the inherited InsertCommand; this method only supplies the
            // values.
            return ExecuteCommand(this.InsertCommand, parameters);
		}

		/// <summary>
		/// データリーダの内容を更新するメソッド
		/// </summary>
		///
		public virtual int Update(
			object reserveId, 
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
			object inTranType, 
			object reserve1, 
			object reserve2, 
			object reserve3, 
			object drTaxCalcMode, 
			object crTaxCalcMode, 
			object number1, 
			object number2
		)
		{
			// Uses the same 25 parameters, with the same types and sizes, as Insert. If a column
			// changes, keep both lists in step.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// The key values ReserveId and LineNumber are sent like any other column. Which row
			// changes is decided by the inherited UpdateCommand.
			parameters.Add( DatabaseFactory.CreateParameter("@ReserveId",  DbType.Int32,reserveId ));
			parameters.Add( DatabaseFactory.CreateParameter("@LineNumber",  DbType.Int32,lineNumber ));
			parameters.Add( DatabaseFactory.CreateParameter("@DrBuId",  DbType.Int32,drBuId ));
			parameters.Add( DatabaseFactory.CreateParameter("@DrKmkId",  DbType.Int32,drKmkId ));
			parameters.Add( DatabaseFactory.CreateParameter("@DrHojoId",  DbType.Int32,drHojoId ));
			parameters.Add( DatabaseFactory.CreateParameter("@DrShoId",  DbType.Int32,drShoId ));
			parameters.Add( DatabaseFactory.CreateParameter("@DrTaxClassId",  DbType.Int32,drTaxClassId ));
			parameters.Add( DatabaseFactory.CreateParameter("@DrMoney",  DbType.Currency,drMoney ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrBuId",  DbType.Int32,crBuId ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrKmkId",  DbType.Int32,crKmkId ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrHojoId",  DbType.Int32,crHojoId ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrShoId",  DbType.Int32,crShoId ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrTaxClassId",  DbType.Int32,crTaxClassId ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrMoney",  DbType.Currency,crMoney ));
			parameters.Add( DatabaseFactory.CreateParameter("@Summary",  DbType.String,256,summary ));
			parameters.Add( DatabaseFactory.CreateParameter("@LabelId",  DbType.Int32,labelId ));
			parameters.Add( DatabaseFactory.CreateParameter("@LabelString",  DbType.String,30,labelString ));
			parameters.Add( DatabaseFactory.CreateParameter("@InTranType",  DbType.Int16,inTranType ));
			parameters.Add( DatabaseFactory.CreateParameter("@Reserve1",  DbType.Int32,reserve1 ));
			parameters.Add( DatabaseFactory.CreateParameter("@Reserve2",  DbType.Int32,reserve2 ));
			parameters.Add( DatabaseFactory.CreateParameter("@Reserve3",  DbType.Int32,reserve3 ));
			parameters.Add( DatabaseFactory.CreateParameter("@DrTaxCalcMode",  DbType.Int16,drTaxCalcMode ));
			parameters.Add( DatabaseFactory.CreateParameter("@CrTaxCalcMode",  DbType.Int16,crTaxCalcMode ));
			parameters.Add( DatabaseFactory.CreateParameter("@Number1",  DbType.String,6,number1 ));
			parameters.Add( DatabaseFactory.CreateParameter("@Number2",  DbType.String,23,number2 ));

            // Returns ExecuteCommand's result unchanged.
            return ExecuteCommand(this.UpdateCommand, parameters);
		}

		/// <summary>
		/// 削除するメソッド
		/// </summary>
		///
		public virtual int Delete(int reserveId, int lineNumber)
		{
            // Both values are bound as Int32 in a typed list, unlike the ArrayList in the
            // one-argument overload.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveId",  DbType.Int32,reserveId));
			parameters.Add(DatabaseFactory.CreateParameter("@LineNumber",  DbType.Int32,lineNumber));

            StringBuilder sqlstr = new StringBuilder("DELETE FROM " + TableForArea + " WHERE ReserveId = @ReserveId AND LineNumber = @LineNumber ");
			
			return ExecuteCommand(sqlstr,parameters);
		}

		/// <summary>
		/// One shared static list, whatever table name each instance uses. Its order matches the
		/// parameter order in Insert and Update.
		/// </summary>
		private static string[] s_Columns = new string[] { "ReserveId", "LineNumber", "DrBuId", "DrKmkId", "DrHojoId", "DrShoId", "DrTaxClassId", "DrMoney", "CrBuId", "CrKmkId", "CrHojoId", "CrShoId", "CrTaxClassId", "CrMoney", "Summary", "LabelId", "LabelString", "InTranType", "Reserve1", "Reserve2", "Reserve3", "DrTaxCalcMode", "CrTaxCalcMode", "Number1", "Number2" };

		/// <summary>
		/// Key column names, returned through the Keys override.
		/// </summary>
		private static string[] s_Keys = new string[] { "ReserveId", "LineNumber" };

    }
}
