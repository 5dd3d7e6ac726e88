/*
 * Writes journal-line rows to the DealReceivedJournalLog table, or to another table named at
 * construction, through the TableGateway base. Insert and Update each take 46 values in the same
 * order as s_Columns. They wrap each value as a typed parameter named after its column with an @
 * prefix and hand the list to ExecuteCommand together with the base InsertCommand or
 * UpdateCommand. Update narrows its command to the rows matching both DealDataId and LineNumber.
 * Delete runs a DELETE with no condition, so it clears the whole table. The table name is the only
 * per-instance field declared here; the key and column arrays are static and shared by every
 * instance.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Kaikei.BusinessEntity;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DB.Utility;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// DealReceivedJournalLogのデータアクセスクラス群 (自動生成)
	/// </summary>
	internal class DealReceivedJournalLogGateway :
	   TORMETO.BaseFramework.DB.TableGateway
	{
		/// <summary>テーブル名</summary>
		private string m_Table = "DealReceivedJournalLog";

		/// <summary>テーブル名</summary>
		protected override string Table { get { return m_Table; } }

		/// <summary>主キー</summary>
		private static string[] s_Keys = new string[] { };

		/// <summary>主キー</summary>
		protected override string[] Keys { get { return s_Keys; } }

		/// <summary>
		/// DBカラム群(全部)
		/// </summary>
		private static string[] s_Columns = new string[] { "DealDataId", "LineNumber", "MgrId", "InputUserMgrId", "InputUserBuGroupId", "DrBuId", "DrKmkId", "DrHojoId", "DrShoId", "DrTaxClassId", "DrTaxCalcMode", "DrMoney", "DrTaxMoney", "CrBuId", "CrKmkId", "CrHojoId", "CrShoId", "CrTaxClassId", "CrTaxCalcMode", "CrMoney", "CrTaxMoney", "Summary", "Number1", "Number2", "Number3", "Number4", "Number5", "Money1", "Money2", "Money3", "Money4", "Money5", "Text1", "Text2", "Text3", "Text4", "Text5", "Date1", "Date2", "Date3", "Date4", "Date5", "JournalDate", "JournalNumber", "InTranType", "UpdateTime" };

		/// <summary>
		/// DBカラム群(取得されるべきカラム)
		/// </summary>
		protected override string[] Columns { get { return s_Columns; } }

		/// <summary>列名（取得・削除の条件と並び順に使う列）</summary>
		internal static class ColumnName
		{
			public const string DealDataId = "DealDataId";
			public const string LineNumber = "LineNumber";
		}


		#region 新メソッド

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public DealReceivedJournalLogGateway()
			: base()
		{ }

		/// <summary>
		/// テーブル名を指定して、コンストラクタ。
		/// </summary>
		/// <param name="table"></param>
		public DealReceivedJournalLogGateway( string table )
			: base()
		{
			// 引数が指定された場合は名称を差し替える
			if ( string.IsNullOrEmpty( table ) == false ) m_Table = table;
		}

		#endregion


		/// <summary>
		/// 挿入
		/// </summary>
		/// <param name="dealDataId"></param>
		/// <param name="lineNumber"></param>
		/// <param name="mgrId"></param>
		/// <param name="inputUserMgrId"></param>
		/// <param name="inputUserBuGroupId"></param>
		/// <param name="drBuId"></param>
		/// <param name="drKmkId"></param>
		/// <param name="drHojoId"></param>
		/// <param name="drShoId"></param>
		/// <param name="drTaxClassId"></param>
		/// <param name="drTaxCalcMode"></param>
		/// <param name="drMoney"></param>
		/// <param name="drTaxMoney"></param>
		/// <param name="crBuId"></param>
		/// <param name="crKmkId"></param>
		/// <param name="crHojoId"></param>
		/// <param name="crShoId"></param>
		/// <param name="crTaxClassId"></param>
		/// <param name="crTaxCalcMode"></param>
		/// <param name="crMoney"></param>
		/// <param name="crTaxMoney"></param>
		/// <param name="summary"></param>
		/// <param name="number1"></param>
		/// <param name="number2"></param>
		/// <param name="number3"></param>
		/// <param name="number4"></param>
		/// <param name="number5"></param>
		/// <param name="money1"></param>
		/// <param name="money2"></param>
		/// <param name="money3"></param>
		/// <param name="money4"></param>
		/// <param name="money5"></param>
		/// <param name="text1"></param>
		/// <param name="text2"></param>
		/// <param name="text3"></param>
		/// <param name="text4"></param>
		/// <param name="text5"></param>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <param name="date3"></param>
		/// <param name="date4"></param>
		/// <param name="date5"></param>
		/// <param name="journalDate"></param>
		/// <param name="journalNumber"></param>
		/// <param name="inTranType"></param>
		/// <param name="updateTime"></param>
		/// <returns></returns>
		public virtual int Insert( object dealDataId, object lineNumber, object mgrId, object inputUserMgrId, object inputUserBuGroupId, object drBuId, object drKmkId, object drHojoId, object drShoId, object drTaxClassId, object drTaxCalcMode, object drMoney, object drTaxMoney, object crBuId, object crKmkId, object crHojoId, object crShoId, object crTaxClassId, object crTaxCalcMode, object crMoney, object crTaxMoney, object summary, object number1, object number2, object number3, object number4, object number5, object money1, object money2, object money3, object money4, object money5, object text1, object text2, object text3, object text4, object text5, object date1, object date2, object date3, object date4, object date5, object journalDate, object journalNumber, object inTranType, object updateTime )
		{
			// パラメータ設定
			List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
			// Parameters are added in s_Columns order, and each is named as its column with an @
			// prefix. The DbType fixes how the boxed object is sent, so every identifier value
			// here goes out as a 32-bit integer.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DealDataId", System.Data.DbType.Int32, dealDataId ) );
			// Nothing in Insert checks whether this DealDataId and LineNumber pair already exists.
			// If the table accepts a duplicate, a later Update with that pair changes both rows.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@LineNumber", System.Data.DbType.Int32, lineNumber ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@MgrId", System.Data.DbType.Int32, mgrId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@InputUserMgrId", System.Data.DbType.Int32, inputUserMgrId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@InputUserBuGroupId", System.Data.DbType.Int32, inputUserBuGroupId ) );
			// The debit block of eight parameters, DrBuId through DrTaxMoney, is mirrored by the
			// credit block starting at CrBuId. Both blocks use Int32 for IDs, Int16 for the tax
			// calculation mode and Currency for the two amounts, so a type change on one side has
			// to be repeated on the other.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrBuId", System.Data.DbType.Int32, drBuId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrKmkId", System.Data.DbType.Int32, drKmkId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrHojoId", System.Data.DbType.Int32, drHojoId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrShoId", System.Data.DbType.Int32, drShoId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrTaxClassId", System.Data.DbType.Int32, drTaxClassId ) );
			// The tax calculation mode is sent as Int16, so only values from -32768 to 32767 fit
			// this parameter.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrTaxCalcMode", System.Data.DbType.Int16, drTaxCalcMode ) );
			// DbType.Currency carries the amount as a decimal money value; the tax amount on the
			// next line uses the same type.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrMoney", System.Data.DbType.Currency, drMoney ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrTaxMoney", System.Data.DbType.Currency, drTaxMoney ) );
			// The credit side follows in the same order and with the same types as the debit block
			// above.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrBuId", System.Data.DbType.Int32, crBuId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrKmkId", System.Data.DbType.Int32, crKmkId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrHojoId", System.Data.DbType.Int32, crHojoId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrShoId", System.Data.DbType.Int32, crShoId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrTaxClassId", System.Data.DbType.Int32, crTaxClassId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrTaxCalcMode", System.Data.DbType.Int16, crTaxCalcMode ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrMoney", System.Data.DbType.Currency, crMoney ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrTaxMoney", System.Data.DbType.Currency, crTaxMoney ) );
			// Summary is a String parameter of size 256, the same size used for Text1 to Text5.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Summary", System.Data.DbType.String, 256, summary ) );
			// The Number columns are sent as strings, not numbers. Their sizes are 6, 23, 40, 40
			// and 40 for Number1 to Number5, so only the first two differ from the rest.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Number1", System.Data.DbType.String, 6, number1 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Number2", System.Data.DbType.String, 23, number2 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Number3", System.Data.DbType.String, 40, number3 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Number4", System.Data.DbType.String, 40, number4 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Number5", System.Data.DbType.String, 40, number5 ) );
			// Money1 to Money5 use Currency, like the debit and credit amounts.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Money1", System.Data.DbType.Currency, money1 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Money2", System.Data.DbType.Currency, money2 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Money3", System.Data.DbType.Currency, money3 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Money4", System.Data.DbType.Currency, money4 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Money5", System.Data.DbType.Currency, money5 ) );
			// Text1 to Text5 all share the size 256.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Text1", System.Data.DbType.String, 256, text1 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Text2", System.Data.DbType.String, 256, text2 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Text3", System.Data.DbType.String, 256, text3 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Text4", System.Data.DbType.String, 256, text4 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Text5", System.Data.DbType.String, 256, text5 ) );
			// Date1 to Date5 and JournalDate are passed as Int32 rather than DateTime, so callers
			// supply integers for them. UpdateTime, at the end of the list, is the only column
			// sent as DateTime.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Date1", System.Data.DbType.Int32, date1 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Date2", System.Data.DbType.Int32, date2 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Date3", System.Data.DbType.Int32, date3 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Date4", System.Data.DbType.Int32, date4 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Date5", System.Data.DbType.Int32, date5 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@JournalDate", System.Data.DbType.Int32, journalDate ) );
			// JournalNumber is an Int32, like the identifier columns.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@JournalNumber", System.Data.DbType.Int32, journalNumber ) );
			// InTranType is sent as Int16, like the two tax calculation modes.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@InTranType", System.Data.DbType.Int16, inTranType ) );
			// UpdateTime is taken from the caller and not set here, so the stored time is whatever
			// the caller passes.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@UpdateTime", System.Data.DbType.DateTime, updateTime ) );

			// 挿入
			return this.ExecuteCommand( this.InsertCommand, dbParams );
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="dealDataId"></param>
		/// <param name="lineNumber"></param>
		/// <param name="mgrId"></param>
		/// <param name="inputUserMgrId"></param>
		/// <param name="inputUserBuGroupId"></param>
		/// <param name="drBuId"></param>
		/// <param name="drKmkId"></param>
		/// <param name="drHojoId"></param>
		/// <param name="drShoId"></param>
		/// <param name="drTaxClassId"></param>
		/// <param name="drTaxCalcMode"></param>
		/// <param name="drMoney"></param>
		/// <param name="drTaxMoney"></param>
		/// <param name="crBuId"></param>
		/// <param name="crKmkId"></param>
		/// <param name="crHojoId"></param>
		/// <param name="crShoId"></param>
		/// <param name="crTaxClassId"></param>
		/// <param name="crTaxCalcMode"></param>
		/// <param name="crMoney"></param>
		/// <param name="crTaxMoney"></param>
		/// <param name="summary"></param>
		/// <param name="number1"></param>
		/// <param name="number2"></param>
		/// <param name="number3"></param>
		/// <param name="number4"></param>
		/// <param name="number5"></param>
		/// <param name="money1"></param>
		/// <param name="money2"></param>
		/// <param name="money3"></param>
		/// <param name="money4"></param>
		/// <param name="money5"></param>
		/// <param name="text1"></param>
		/// <param name="text2"></param>
		/// <param name="text3"></param>
		/// <param name="text4"></param>
		/// <param name="text5"></param>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <param name="date3"></param>
		/// <param name="date4"></param>
		/// <param name="date5"></param>
		/// <param name="journalDate"></param>
		/// <param name="journalNumber"></param>
		/// <param name="inTranType"></param>
		/// <param name="updateTime"></param>
		/// <returns></returns>
		public virtual int Update( object dealDataId, object lineNumber, object mgrId, object inputUserMgrId, object inputUserBuGroupId, object drBuId, object drKmkId, object drHojoId, object drShoId, object drTaxClassId, object drTaxCalcMode, object drMoney, object drTaxMoney, object crBuId, object crKmkId, object crHojoId, object crShoId, object crTaxClassId, object crTaxCalcMode, object crMoney, object crTaxMoney, object summary, object number1, object number2, object number3, object number4, object number5, object money1, object money2, object money3, object money4, object money5, object text1, object text2, object text3, object text4, object text5, object date1, object date2, object date3, object date4, object date5, object journalDate, object journalNumber, object inTranType, object updateTime )
		{
			// パラメータ設定
			List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
			// Update builds the same parameter set as Insert. With s_Keys empty, the base
			// UpdateCommand has no key to put in a WHERE clause, so the row is matched below on
			// DealDataId and LineNumber.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DealDataId", System.Data.DbType.Int32, dealDataId ) );
			// DealDataId and LineNumber are set as ordinary values and also pick the row in the
			// WHERE clause.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@LineNumber", System.Data.DbType.Int32, lineNumber ) );
			// From here the parameters match those in Insert in name, type and size. A change to
			// one list has to be made in the other, or the two methods will send different types
			// for the same column.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@MgrId", System.Data.DbType.Int32, mgrId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@InputUserMgrId", System.Data.DbType.Int32, inputUserMgrId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@InputUserBuGroupId", System.Data.DbType.Int32, inputUserBuGroupId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrBuId", System.Data.DbType.Int32, drBuId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrKmkId", System.Data.DbType.Int32, drKmkId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrHojoId", System.Data.DbType.Int32, drHojoId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrShoId", System.Data.DbType.Int32, drShoId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrTaxClassId", System.Data.DbType.Int32, drTaxClassId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrTaxCalcMode", System.Data.DbType.Int16, drTaxCalcMode ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrMoney", System.Data.DbType.Currency, drMoney ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DrTaxMoney", System.Data.DbType.Currency, drTaxMoney ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrBuId", System.Data.DbType.Int32, crBuId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrKmkId", System.Data.DbType.Int32, crKmkId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrHojoId", System.Data.DbType.Int32, crHojoId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrShoId", System.Data.DbType.Int32, crShoId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrTaxClassId", System.Data.DbType.Int32, crTaxClassId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrTaxCalcMode", System.Data.DbType.Int16, crTaxCalcMode ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrMoney", System.Data.DbType.Currency, crMoney ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@CrTaxMoney", System.Data.DbType.Currency, crTaxMoney ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Summary", System.Data.DbType.String, 256, summary ) );
			// Same sizes as in Insert: 6 and 23 for Number1 and Number2, and 40 for Number3 to
			// Number5.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Number1", System.Data.DbType.String, 6, number1 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Number2", System.Data.DbType.String, 23, number2 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Number3", System.Data.DbType.String, 40, number3 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Number4", System.Data.DbType.String, 40, number4 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Number5", System.Data.DbType.String, 40, number5 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Money1", System.Data.DbType.Currency, money1 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Money2", System.Data.DbType.Currency, money2 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Money3", System.Data.DbType.Currency, money3 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Money4", System.Data.DbType.Currency, money4 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Money5", System.Data.DbType.Currency, money5 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Text1", System.Data.DbType.String, 256, text1 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Text2", System.Data.DbType.String, 256, text2 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Text3", System.Data.DbType.String, 256, text3 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Text4", System.Data.DbType.String, 256, text4 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Text5", System.Data.DbType.String, 256, text5 ) );
			// As in Insert, the five Date values and JournalDate go out as Int32.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Date1", System.Data.DbType.Int32, date1 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Date2", System.Data.DbType.Int32, date2 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Date3", System.Data.DbType.Int32, date3 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Date4", System.Data.DbType.Int32, date4 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Date5", System.Data.DbType.Int32, date5 ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@JournalDate", System.Data.DbType.Int32, journalDate ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@JournalNumber", System.Data.DbType.Int32, journalNumber ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@InTranType", System.Data.DbType.Int16, inTranType ) );
			// The WHERE clause below reuses @DealDataId and @LineNumber from the start of this
			// list, so no extra parameters are bound for it. With dealDataId 10 and lineNumber 3,
			// only rows holding both values are changed, and if none match, nothing is changed.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@UpdateTime", System.Data.DbType.DateTime, updateTime ) );

			// 更新
			return this.ExecuteCommand( this.UpdateCommand.Append( " WHERE DealDataId = @DealDataId AND LineNumber = @LineNumber" ), dbParams );
		}

		/// <summary>
		/// 削除
		/// </summary>
		/// <returns></returns>
		public virtual int Delete()
		{
			// パラメータ未設定
			List<IDbDataParameter> dbParams = new List<IDbDataParameter>();

			// 削除
			StringBuilder sb = new StringBuilder( "DELETE FROM " + this.TableForArea );
			// No parameters are bound and the statement has no WHERE clause, so every row in
			// TableForArea is removed, not only the lines of one deal.
			return this.ExecuteCommand( sb, dbParams );
		}

	}
}
