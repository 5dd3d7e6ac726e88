/*
 * Reads and writes the DealItemSetting table, keyed by an integer ItemNumber, by turning its 14
 * columns into typed parameters for the inherited TableGateway members. Besides key-based Select,
 * Insert, Update and Delete, DeleteAll empties the whole table with TRUNCATE TABLE on
 * TableForArea, passing an empty parameter list because that statement has no placeholders. The
 * constructor settles the table name once, and Table, Columns and Keys then expose that name and
 * the shared static arrays. Insert and Update add one '@'-prefixed parameter per entry of
 * s_Columns, in the same order, before passing InsertCommand or UpdateCommand to ExecuteCommand.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ゲートウェイクラス
    /// </summary>
    internal class DealItemSettingGateway : TableGateway
    {
        private static string[] s_Columns = new string[] { 
                "ItemNumber", 
				"OrgName", 
				"CustomizeType", 
				"DealDataColName", 
				"IndispensableHubeDOC", 
				"Name", 
				"DisplayMode", 
				"Priority", 
				"UseDuplicateCheck", 
				"HubeDOCString", 
				"UpdateTime", 
				"AmountBreakdownType", 
				"TaxClassification", 
				"TaxRate"
        };
        private static string[] s_Keys = new string[] { 
			    "ItemNumber"
        };

		// ----------------------------------------------
        // 独自メソッド（USER METHODS）
		// ----------------------------------------------

		/// <summary>
        /// SQL 実行
		/// </summary>
		/// <returns>影響を受けた行数:int</returns>
        public virtual int DeleteAll()
        {
            // 削除データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();


            // TRUNCATE コマンド
            StringBuilder sql = new StringBuilder("TRUNCATE TABLE " + TableForArea );


            // 削除コマンドを実行
            return ExecuteCommand( sql, parameters );
        }

		// ----------------------------------------------
        // 自動生成メソッド（M_METHODS）
		// ----------------------------------------------

        /// <summary>
        /// テーブル名
        /// </summary> 
        private string m_Table = "DealItemSetting";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DealItemSettingGateway()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public DealItemSettingGateway( string table )
        {
            // A null or empty argument keeps the default "DealItemSetting". For example, new
            // DealItemSettingGateway(null) and new DealItemSettingGateway("") both keep it, while
            // "X" replaces it.
            if( !string.IsNullOrEmpty( table ) ) {
                // This is the only assignment after the initializer, so the name stays fixed for
                // the life of the instance.
                m_Table = table;
            }
        }



        /// <summary>
        /// テーブル名（DB名含む）
        /// </summary>
        protected override string Table
        {
            // Returns the name chosen at construction unchanged.
            get { return m_Table; }
        }

        /// <summary>
        /// 項目配列
        /// </summary>
        protected override string[] Columns
        {
            // Returns the shared static array itself rather than a copy, so every instance hands
            // out the same 14-element array object.
            get { return s_Columns; }
        }

        /// <summary>
        /// キー項目配列
        /// </summary>
        protected override string[] Keys
        {
            // Also shared and static, holding the single entry "ItemNumber".
            get { return s_Keys; }
        }

		/// <summary>
        /// SQL 実行
		/// </summary>
		/// <remarks>
		/// <code>SELECT * FROM DealItemSetting WHERE ItemNumber = @ItemNumber</code>
		/// </remarks>
		/// <param name="itemNumber">ItemNumber</param>
		/// <returns>IDataReader:<see cref="System.Data.IDataReader"/></returns>
        public virtual IDataReader Select( int itemNumber)
        {
		    // 挿入データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 挿入データを設定
			parameters.Add( DatabaseFactory.CreateParameter( "@ItemNumber", DbType.Int32, (object)itemNumber ) );

            // SELECT
            return ExecuteReader( SelectByKeysQuery, parameters );
        }

 		/// <summary>
        /// SQL 実行
		/// </summary>
		/// <param name="itemNumber">ItemNumber</param>
		/// <param name="orgName">OrgName</param>
		/// <param name="customizeType">CustomizeType</param>
		/// <param name="dealDataColName">DealDataColName</param>
		/// <param name="indispensableHubeDOC">IndispensableHubeDOC</param>
		/// <param name="name">Name</param>
		/// <param name="displayMode">DisplayMode</param>
		/// <param name="priority">Priority</param>
		/// <param name="useDuplicateCheck">UseDuplicateCheck</param>
		/// <param name="hubeDOCString">HubeDOCString</param>
		/// <param name="updateTime">UpdateTime</param>
		/// <param name="amountBreakdownType">AmountBreakdownType</param>
		/// <param name="taxClassification">TaxClassification</param>
		/// <param name="taxRate">TaxRate</param>
		/// <returns>影響を受けた行数:int</returns>
        public virtual int Insert(
                object itemNumber,
                object orgName,
                object customizeType,
                object dealDataColName,
                object indispensableHubeDOC,
                object name,
                object displayMode,
                object priority,
                object useDuplicateCheck,
                object hubeDOCString,
                object updateTime,
                object amountBreakdownType,
                object taxClassification,
                object taxRate
)
        {
            // 挿入データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 挿入データを設定
            parameters.Add( DatabaseFactory.CreateParameter( "@ItemNumber", DbType.Int32, itemNumber ) );
            // OrgName is a variable-length String with size argument 40. DealDataColName and Name
            // below use the same size.
            parameters.Add( DatabaseFactory.CreateParameter( "@OrgName", DbType.String, 40, orgName ) );
            // CustomizeType is bound as Int16. Most of the non-text columns in this table use that
            // type.
            parameters.Add( DatabaseFactory.CreateParameter( "@CustomizeType", DbType.Int16, customizeType ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@DealDataColName", DbType.String, 40, dealDataColName ) );
            // IndispensableHubeDOC is bound as Int16, not as a boolean type, so the caller passes
            // a small integer.
            parameters.Add( DatabaseFactory.CreateParameter( "@IndispensableHubeDOC", DbType.Int16, indispensableHubeDOC ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Name", DbType.String, 40, name ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@DisplayMode", DbType.Int16, displayMode ) );
            // Priority is Int32. It is the only integer column besides ItemNumber that is wider
            // than Int16.
            parameters.Add( DatabaseFactory.CreateParameter( "@Priority", DbType.Int32, priority ) );
            // UseDuplicateCheck is Int16, like IndispensableHubeDOC and DisplayMode.
            parameters.Add( DatabaseFactory.CreateParameter( "@UseDuplicateCheck", DbType.Int16, useDuplicateCheck ) );
            // HubeDOCString has the largest size argument in this table, 256.
            parameters.Add( DatabaseFactory.CreateParameter( "@HubeDOCString", DbType.String, 256, hubeDOCString ) );
            // UpdateTime is taken from the caller as is and bound as DateTime.
            parameters.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );
            // AmountBreakdownType and TaxClassification are Int16 codes.
            parameters.Add( DatabaseFactory.CreateParameter( "@AmountBreakdownType", DbType.Int16, amountBreakdownType ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@TaxClassification", DbType.Int16, taxClassification ) );
            // TaxRate is bound as Int16, a whole-number type, like the other codes in this list.
            parameters.Add( DatabaseFactory.CreateParameter( "@TaxRate", DbType.Int16, taxRate ) );

            // 挿入コマンドを実行
            return ExecuteCommand( InsertCommand, parameters );
        }

 		/// <summary>
        /// SQL 実行
		/// </summary>
		/// <param name="itemNumber">ItemNumber</param>
		/// <param name="orgName">OrgName</param>
		/// <param name="customizeType">CustomizeType</param>
		/// <param name="dealDataColName">DealDataColName</param>
		/// <param name="indispensableHubeDOC">IndispensableHubeDOC</param>
		/// <param name="name">Name</param>
		/// <param name="displayMode">DisplayMode</param>
		/// <param name="priority">Priority</param>
		/// <param name="useDuplicateCheck">UseDuplicateCheck</param>
		/// <param name="hubeDOCString">HubeDOCString</param>
		/// <param name="updateTime">UpdateTime</param>
		/// <param name="amountBreakdownType">AmountBreakdownType</param>
		/// <param name="taxClassification">TaxClassification</param>
		/// <param name="taxRate">TaxRate</param>
		/// <returns>影響を受けた行数:int</returns>
		public virtual int Update(
                object itemNumber,
                object orgName,
                object customizeType,
                object dealDataColName,
                object indispensableHubeDOC,
                object name,
                object displayMode,
                object priority,
                object useDuplicateCheck,
                object hubeDOCString,
                object updateTime,
                object amountBreakdownType,
                object taxClassification,
                object taxRate
)
        {
            // 更新データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 更新データを設定
            parameters.Add( DatabaseFactory.CreateParameter( "@ItemNumber", DbType.Int32, itemNumber ) );
            // From here the list repeats Insert's 14 parameters with identical names, types and
            // sizes in the same order. Only the command passed to ExecuteCommand differs.
            parameters.Add( DatabaseFactory.CreateParameter( "@OrgName", DbType.String, 40, orgName ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@CustomizeType", DbType.Int16, customizeType ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@DealDataColName", DbType.String, 40, dealDataColName ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@IndispensableHubeDOC", DbType.Int16, indispensableHubeDOC ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Name", DbType.String, 40, name ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@DisplayMode", DbType.Int16, displayMode ) );
            // Priority stays Int32 here as in Insert.
            parameters.Add( DatabaseFactory.CreateParameter( "@Priority", DbType.Int32, priority ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@UseDuplicateCheck", DbType.Int16, useDuplicateCheck ) );
            // HubeDOCString keeps size 256, matching Insert.
            parameters.Add( DatabaseFactory.CreateParameter( "@HubeDOCString", DbType.String, 256, hubeDOCString ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@AmountBreakdownType", DbType.Int16, amountBreakdownType ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@TaxClassification", DbType.Int16, taxClassification ) );
            // TaxRate is Int16 in both methods.
            parameters.Add( DatabaseFactory.CreateParameter( "@TaxRate", DbType.Int16, taxRate ) );

            // 更新コマンドを実行
            return ExecuteCommand( UpdateCommand, parameters );
        }

 		/// <summary>
        /// SQL 実行
        /// <code>DELETE FROM DealItemSetting WHERE ItemNumber = @ItemNumber </code>
		/// </summary>
		/// <param name="itemNumber">ItemNumber</param>
		/// <returns>影響を受けた行数:int</returns>
        public virtual int Delete( int itemNumber)
        {
            // キー項目を定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // キー項目を設定
            parameters.Add( DatabaseFactory.CreateParameter( "@ItemNumber", DbType.Int32, (object)itemNumber ) );

            // DELETE コマンド
            StringBuilder sql = new StringBuilder("DELETE FROM " + TableForArea + " WHERE ItemNumber = @ItemNumber ");

            // DELETE
            return ExecuteCommand( sql, parameters );
        }
    }
}
