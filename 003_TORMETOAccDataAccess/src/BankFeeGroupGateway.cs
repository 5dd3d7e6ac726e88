using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ゲートウェイクラス
    /// </summary>
    internal class BankFeeGroupGateway : TableGateway
    {
        /// <summary>
        /// Every column is also listed in s_Keys, so a row holds nothing beyond its two codes.
        /// </summary>
        private static string[] s_Columns = new string[] { 
                "FeeGroupCode", 
				"BankCode"
        };
        /// <summary>
        /// The key has two columns. Select and Delete therefore need both FeeGroupCode and BankCode
        /// to pick out one row.
        /// </summary>
        private static string[] s_Keys = new string[] { 
			    "FeeGroupCode", 
				"BankCode"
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


            // DELETE コマンド
            StringBuilder sql = new StringBuilder("DELETE FROM " + TableForArea);


            // 削除コマンドを実行
            return ExecuteCommand( sql, parameters );
        }

		// ----------------------------------------------
        // 自動生成メソッド（M_METHODS）
		// ----------------------------------------------

        /// <summary>
        /// テーブル名
        /// </summary> 
        private string m_Table = "BankFeeGroup";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BankFeeGroupGateway()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public BankFeeGroupGateway( string table )
        {
            // A null or empty name keeps the default "BankFeeGroup".
            if( !string.IsNullOrEmpty( table ) ) {
                m_Table = table;
            }
        }


        /// <summary>
        /// テーブル名（DB名含む）
        /// </summary>
        protected override string Table
        {
            // Returned as stored; any database prefix must come from the constructor argument.
            get { return m_Table; }
        }

        /// <summary>
        /// 項目配列
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        /// <summary>
        /// キー項目配列
        /// </summary>
        protected override string[] Keys
        {
            get { return s_Keys; }
        }
        /// <summary>
        /// SQL 実行
		/// </summary>
		/// <remarks>
		/// <code>SELECT * FROM BankFeeGroup WHERE FeeGroupCode = @FeeGroupCode AND BankCode = @BankCode</code>
		/// </remarks>
		/// <param name="feeGroupCode">FeeGroupCode</param>
		/// <param name="bankCode">BankCode</param>
		/// <returns>IDataReader:<see cref="System.Data.IDataReader"/></returns>
        public virtual IDataReader Select( string feeGroupCode, string bankCode)
        {
		    // 挿入データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 挿入データを設定
			parameters.Add( DatabaseFactory.CreateParameter( "@FeeGroupCode", DbType.StringFixedLength, 3, (object)feeGroupCode ) );
			// BankCode is fixed-length with size 4, while FeeGroupCode has size 3. The same pair
			// of sizes is used in Insert, Update and Delete.
			parameters.Add( DatabaseFactory.CreateParameter( "@BankCode", DbType.StringFixedLength, 4, (object)bankCode ) );

            // SELECT
            return ExecuteReader( SelectByKeysQuery, parameters );
        }

 		/// <summary>
        /// SQL 実行
		/// </summary>
		/// <param name="feeGroupCode">FeeGroupCode</param>
		/// <param name="bankCode">BankCode</param>
		/// <returns>影響を受けた行数:int</returns>
        public virtual int Insert(
                object feeGroupCode,
                object bankCode
)
        {
            // 挿入データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 挿入データを設定
            parameters.Add( DatabaseFactory.CreateParameter( "@FeeGroupCode", DbType.StringFixedLength, 3, feeGroupCode ) );
            // Keep this size at 4 to match the other BankCode parameters in this class.
            parameters.Add( DatabaseFactory.CreateParameter( "@BankCode", DbType.StringFixedLength, 4, bankCode ) );

            // 挿入コマンドを実行
            return ExecuteCommand( InsertCommand, parameters );
        }

 		/// <summary>
        /// SQL 実行
		/// </summary>
		/// <param name="feeGroupCode">FeeGroupCode</param>
		/// <param name="bankCode">BankCode</param>
		/// <returns>影響を受けた行数:int</returns>
		public virtual int Update(
                object feeGroupCode,
                object bankCode
)
        {
            // 更新データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 更新データを設定
            parameters.Add( DatabaseFactory.CreateParameter( "@FeeGroupCode", DbType.StringFixedLength, 3, feeGroupCode ) );
            // Only the two key columns are passed, since s_Columns contains nothing else.
            parameters.Add( DatabaseFactory.CreateParameter( "@BankCode", DbType.StringFixedLength, 4, bankCode ) );

            // 更新コマンドを実行
            return ExecuteCommand( UpdateCommand, parameters );
        }

 		/// <summary>
        /// SQL 実行
        /// <code>DELETE FROM BankFeeGroup WHERE FeeGroupCode = @FeeGroupCode AND BankCode = @BankCode </code>
		/// </summary>
		/// <param name="feeGroupCode">FeeGroupCode</param>
		/// <param name="bankCode">BankCode</param>
		/// <returns>影響を受けた行数:int</returns>
        public virtual int Delete( string feeGroupCode,  string bankCode)
        {
            // キー項目を定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // キー項目を設定
            parameters.Add( DatabaseFactory.CreateParameter( "@FeeGroupCode", DbType.StringFixedLength, 3, (object)feeGroupCode ) );
            // The parameter names must match the placeholders in the DELETE text below, e.g.
            // @BankCode.
            parameters.Add( DatabaseFactory.CreateParameter( "@BankCode", DbType.StringFixedLength, 4, (object)bankCode ) );

            // DELETE コマンド
            StringBuilder sql = new StringBuilder("DELETE FROM " + TableForArea + " WHERE FeeGroupCode = @FeeGroupCode AND BankCode = @BankCode ");

            // DELETE
            return ExecuteCommand( sql, parameters );
        }
    }
}
