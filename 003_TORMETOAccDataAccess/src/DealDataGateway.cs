/*
 * Maps the 26 columns of the DealData table to typed database parameters and runs key-based
 * select, insert, update and delete through the inherited TableGateway members. It also checks
 * whether a set of names are all columns of that table. The constructor fixes the table name, and
 * the Table, Columns and Keys overrides expose it with the static column and key arrays. Insert
 * and Update build one parameter per column in s_Columns order and pass them to ExecuteCommand
 * with InsertCommand or UpdateCommand. Select passes only @Id with SelectByKeysQuery to
 * ExecuteReader, and Delete builds its own DELETE text from TableForArea.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ゲートウェイクラス
    /// </summary>
    internal class DealDataGateway : TableGateway
    {
        /// <summary>
        /// Exactly 26 names. Insert and Update add their '@'-prefixed parameters in this same
        /// sequence, and ValidateColumnNames checks requested names against this list through
        /// Columns.
        /// </summary>
        private static string[] s_Columns = new string[] { 
                "Id", 
				"Number", 
				"IncomeExpenditureType", 
				"Date", 
				"ImportDateTime", 
				"Customer", 
				"Money", 
				"Bu", 
				"Item", 
				"Summary", 
				"URL", 
				"Text1", 
				"Text2", 
				"Text3", 
				"Text4", 
				"Text5", 
				"Number1", 
				"Number2", 
				"Number3", 
				"Number4", 
				"Number5", 
				"State", 
				"UpdateTime", 
				"Source", 
				"RegistrationNumber", 
				"ReceivedEInvoiceId"
        };
        private static string[] s_Keys = new string[] { 
			    "Id"
        };

        /// <summary>
        /// テーブルに指定された項目名が存在しているかどうかを確認します。
        /// </summary>
        /// <param name="columnNames">項目名一覧</param>
        /// <returns>テーブルに指定された項目名が存在しているか</returns>
        /// <remarks>引数がnullか空であった場合はパスしたということでtrueを返す</remarks>
        public bool ValidateColumnNames(IEnumerable<string> columnNames)
        {
            // A null or empty sequence passes at once, returning true without reading Columns,
            // because there is no name to reject.
            if (columnNames == null || !columnNames.Any())
            {
                // Callers therefore cannot tell "no names given" apart from "all names valid" by
                // the result alone.
                return true;
            }
            else
            {
                // Every name must exactly match an entry of Columns. Enumerable.Contains on a
                // string array uses default string equality, which is ordinal and case-sensitive.
                // For example, {"Id","Money"} gives true, {"Id","money"} gives false, and a
                // repeated name such as {"Id","Id"} still gives true. All stops at the first name
                // not found.
                return columnNames.All(column => Columns.Contains(column));
            }
        }
        /// <summary>
        /// テーブル名
        /// </summary> 
        private string m_Table = "DealData";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DealDataGateway()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public DealDataGateway( string table )
        {
            // A null or empty argument keeps the default "DealData", while any other string, such
            // as "X", replaces it.
            if( !string.IsNullOrEmpty( table ) ) {
                // This is the only assignment after the initializer, so the table name does not
                // change once the gateway is built.
                m_Table = table;
            }
        }



        /// <summary>
        /// テーブル名（DB名含む）
        /// </summary>
        protected override string Table
        {
            // Returns the name chosen at construction as is.
            get { return m_Table; }
        }

        /// <summary>
        /// 項目配列
        /// </summary>
        protected override string[] Columns
        {
            // Returns the shared static array itself rather than a copy, so every instance hands
            // out the same 26-element array object. ValidateColumnNames reads it through this
            // property.
            get { return s_Columns; }
        }

        /// <summary>
        /// キー項目配列
        /// </summary>
        protected override string[] Keys
        {
            // Also a shared static array, holding the single entry "Id".
            get { return s_Keys; }
        }

		/// <summary>
        /// SQL 実行
		/// </summary>
		/// <remarks>
		/// <code>SELECT * FROM DealData WHERE id = @id</code>
		/// </remarks>
		/// <param name="id">Id</param>
		/// <returns>IDataReader:<see cref="System.Data.IDataReader"/></returns>
        public virtual IDataReader Select( int id)
        {
		    // 挿入データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 挿入データを設定
			parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, (object)id ) );

            // SELECT
            return ExecuteReader( SelectByKeysQuery, parameters );
        }

 		/// <summary>
        /// SQL 実行
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="number">Number</param>
		/// <param name="incomeExpenditureType">IncomeExpenditureType</param>
		/// <param name="date">Date</param>
		/// <param name="importDateTime">ImportDateTime</param>
		/// <param name="customer">Customer</param>
		/// <param name="money">Money</param>
		/// <param name="bu">Bu</param>
		/// <param name="item">Item</param>
		/// <param name="summary">Summary</param>
		/// <param name="uRL">URL</param>
		/// <param name="text1">Text1</param>
		/// <param name="text2">Text2</param>
		/// <param name="text3">Text3</param>
		/// <param name="text4">Text4</param>
		/// <param name="text5">Text5</param>
		/// <param name="number1">Number1</param>
		/// <param name="number2">Number2</param>
		/// <param name="number3">Number3</param>
		/// <param name="number4">Number4</param>
		/// <param name="number5">Number5</param>
		/// <param name="state">State</param>
		/// <param name="updateTime">UpdateTime</param>
		/// <param name="source">Source</param>
		/// <param name="registrationNumber">RegistrationNumber</param>
		/// <param name="receivedEInvoiceId">ReceivedEInvoiceId</param>
		/// <returns>影響を受けた行数:int</returns>
        public virtual int Insert(
                object id,
                object number,
                object incomeExpenditureType,
                object date,
                object importDateTime,
                object customer,
                object money,
                object bu,
                object item,
                object summary,
                object uRL,
                object text1,
                object text2,
                object text3,
                object text4,
                object text5,
                object number1,
                object number2,
                object number3,
                object number4,
                object number5,
                object state,
                object updateTime,
                object source,
                object registrationNumber,
                object receivedEInvoiceId
)
        {
            // 挿入データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 挿入データを設定
            parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
            // Despite its name, Number is a variable-length String with size argument 20. The
            // numeric columns are Number1 to Number5 further down.
            parameters.Add( DatabaseFactory.CreateParameter( "@Number", DbType.String, 20, number ) );
            // IncomeExpenditureType is a small integer, bound as Int16.
            parameters.Add( DatabaseFactory.CreateParameter( "@IncomeExpenditureType", DbType.Int16, incomeExpenditureType ) );
            // Date is bound as Int32, not as a date type. ImportDateTime on the next line and
            // UpdateTime are DateTime, so the value given here is handled as an integer.
            parameters.Add( DatabaseFactory.CreateParameter( "@Date", DbType.Int32, date ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@ImportDateTime", DbType.DateTime, importDateTime ) );
            // Customer and Item use size 40, and Bu sits between them with size 30.
            parameters.Add( DatabaseFactory.CreateParameter( "@Customer", DbType.String, 40, customer ) );
            // Money is bound as Currency, the DbType for a fixed-point decimal amount with four
            // decimal places.
            parameters.Add( DatabaseFactory.CreateParameter( "@Money", DbType.Currency, money ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Bu", DbType.String, 30, bu ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Item", DbType.String, 40, item ) );
            // Summary and Text1 to Text5 share size 256.
            parameters.Add( DatabaseFactory.CreateParameter( "@Summary", DbType.String, 256, summary ) );
            // URL has the largest size argument in this table, 4000.
            parameters.Add( DatabaseFactory.CreateParameter( "@URL", DbType.String, 4000, uRL ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Text1", DbType.String, 256, text1 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Text2", DbType.String, 256, text2 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Text3", DbType.String, 256, text3 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Text4", DbType.String, 256, text4 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Text5", DbType.String, 256, text5 ) );
            // Number1 to Number5 use Currency like Money, so they carry decimal amounts rather
            // than integers.
            parameters.Add( DatabaseFactory.CreateParameter( "@Number1", DbType.Currency, number1 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Number2", DbType.Currency, number2 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Number3", DbType.Currency, number3 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Number4", DbType.Currency, number4 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Number5", DbType.Currency, number5 ) );
            // State is Int16, as is Source below.
            parameters.Add( DatabaseFactory.CreateParameter( "@State", DbType.Int16, state ) );
            // UpdateTime is whatever the caller passes; this method does not set it.
            parameters.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Source", DbType.Int16, source ) );
            // RegistrationNumber is the only fixed-length string in this table, with size argument
            // 14.
            parameters.Add( DatabaseFactory.CreateParameter( "@RegistrationNumber", DbType.StringFixedLength, 14, registrationNumber ) );
            // ReceivedEInvoiceId is the last entry of s_Columns and is bound as Int32.
            parameters.Add( DatabaseFactory.CreateParameter( "@ReceivedEInvoiceId", DbType.Int32, receivedEInvoiceId ) );

            // 挿入コマンドを実行
            return ExecuteCommand( InsertCommand, parameters );
        }

 		/// <summary>
        /// SQL 実行
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="number">Number</param>
		/// <param name="incomeExpenditureType">IncomeExpenditureType</param>
		/// <param name="date">Date</param>
		/// <param name="importDateTime">ImportDateTime</param>
		/// <param name="customer">Customer</param>
		/// <param name="money">Money</param>
		/// <param name="bu">Bu</param>
		/// <param name="item">Item</param>
		/// <param name="summary">Summary</param>
		/// <param name="uRL">URL</param>
		/// <param name="text1">Text1</param>
		/// <param name="text2">Text2</param>
		/// <param name="text3">Text3</param>
		/// <param name="text4">Text4</param>
		/// <param name="text5">Text5</param>
		/// <param name="number1">Number1</param>
		/// <param name="number2">Number2</param>
		/// <param name="number3">Number3</param>
		/// <param name="number4">Number4</param>
		/// <param name="number5">Number5</param>
		/// <param name="state">State</param>
		/// <param name="updateTime">UpdateTime</param>
		/// <param name="source">Source</param>
		/// <param name="registrationNumber">RegistrationNumber</param>
		/// <param name="receivedEInvoiceId">ReceivedEInvoiceId</param>
		/// <returns>影響を受けた行数:int</returns>
		public virtual int Update(
                object id,
                object number,
                object incomeExpenditureType,
                object date,
                object importDateTime,
                object customer,
                object money,
                object bu,
                object item,
                object summary,
                object uRL,
                object text1,
                object text2,
                object text3,
                object text4,
                object text5,
                object number1,
                object number2,
                object number3,
                object number4,
                object number5,
                object state,
                object updateTime,
                object source,
                object registrationNumber,
                object receivedEInvoiceId
)
        {
            // 更新データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 更新データを設定
            parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
            // From here the list repeats Insert's 26 parameters with identical names, types and
            // sizes in the same order. The only difference is that UpdateCommand is passed instead
            // of InsertCommand.
            parameters.Add( DatabaseFactory.CreateParameter( "@Number", DbType.String, 20, number ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@IncomeExpenditureType", DbType.Int16, incomeExpenditureType ) );
            // Date is bound as Int32 here too, matching Insert.
            parameters.Add( DatabaseFactory.CreateParameter( "@Date", DbType.Int32, date ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@ImportDateTime", DbType.DateTime, importDateTime ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Customer", DbType.String, 40, customer ) );
            // Money and Number1 to Number5 are Currency in both methods.
            parameters.Add( DatabaseFactory.CreateParameter( "@Money", DbType.Currency, money ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Bu", DbType.String, 30, bu ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Item", DbType.String, 40, item ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Summary", DbType.String, 256, summary ) );
            // URL keeps size 4000 as in Insert.
            parameters.Add( DatabaseFactory.CreateParameter( "@URL", DbType.String, 4000, uRL ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Text1", DbType.String, 256, text1 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Text2", DbType.String, 256, text2 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Text3", DbType.String, 256, text3 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Text4", DbType.String, 256, text4 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Text5", DbType.String, 256, text5 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Number1", DbType.Currency, number1 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Number2", DbType.Currency, number2 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Number3", DbType.Currency, number3 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Number4", DbType.Currency, number4 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Number5", DbType.Currency, number5 ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@State", DbType.Int16, state ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Source", DbType.Int16, source ) );
            // RegistrationNumber stays fixed-length with size 14.
            parameters.Add( DatabaseFactory.CreateParameter( "@RegistrationNumber", DbType.StringFixedLength, 14, registrationNumber ) );
            // As in Insert, this last parameter matches the final entry of s_Columns.
            parameters.Add( DatabaseFactory.CreateParameter( "@ReceivedEInvoiceId", DbType.Int32, receivedEInvoiceId ) );

            // 更新コマンドを実行
            return ExecuteCommand( UpdateCommand, parameters );
        }

 		/// <summary>
        /// SQL 実行
        /// <code>DELETE FROM DealData WHERE Id = @Id </code>
		/// </summary>
		/// <param name="id">Id</param>
		/// <returns>影響を受けた行数:int</returns>
        public virtual int Delete( int id)
        {
            // キー項目を定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // キー項目を設定
            parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, (object)id ) );

            // DELETE コマンド
            StringBuilder sql = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");

            // DELETE
            return ExecuteCommand( sql, parameters );
        }
    }
}
