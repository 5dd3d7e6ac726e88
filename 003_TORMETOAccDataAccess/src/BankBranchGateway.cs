/*
 * Reads and writes rows of the BankBranch table, or of a table named at construction, by pairing
 * fixed column and key lists with typed parameter lists and handing both to the inherited
 * TableGateway members. The table name, column array and key array are exposed through the three
 * protected overrides. Select, Insert and Update pass SelectByKeysQuery, InsertCommand or
 * UpdateCommand with parameters named '@' plus each column. Delete writes its own statement
 * against TableForArea and binds only Id. Select returns the IDataReader from ExecuteReader, and
 * the write methods return what ExecuteCommand returns.
 */
using System;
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
    internal class BankBranchGateway : TableGateway
    {
        /// <summary>
        /// Shared by every instance. The order here, Id first and UpdateTime last, is the order in
        /// which Insert and Update add their parameters, each named '@' plus the entry.
        /// </summary>
        private static string[] s_Columns = new string[] { 
                "Id", 
				"BankId", 
				"Code", 
				"Name", 
				"Kana", 
				"UpdateTime"
        };
        private static string[] s_Keys = new string[] { 
			    "Id"
        };

        /// <summary>
        /// テーブル名
        /// </summary> 
        private string m_Table = "BankBranch";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BankBranchGateway()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public BankBranchGateway( string table )
        {
            // A null or empty argument keeps the default. For example, new BankBranchGateway("")
            // and new BankBranchGateway(null) both leave Table as "BankBranch", while new
            // BankBranchGateway("X") makes it "X".
            if( !string.IsNullOrEmpty( table ) ) {
                // m_Table is assigned only here and in its initializer, so the name is fixed for
                // the life of the instance.
                m_Table = table;
            }
        }



        /// <summary>
        /// テーブル名（DB名含む）
        /// </summary>
        protected override string Table
        {
            // Returns the name chosen at construction exactly as given, with nothing prefixed or
            // checked here.
            get { return m_Table; }
        }

        /// <summary>
        /// 項目配列
        /// </summary>
        protected override string[] Columns
        {
            // Returns the shared static array itself rather than a copy, so every caller of
            // Columns on any instance gets the same six-element array object.
            get { return s_Columns; }
        }

        /// <summary>
        /// キー項目配列
        /// </summary>
        protected override string[] Keys
        {
            // Like Columns, this hands out the shared static array, which holds the single entry
            // "Id".
            get { return s_Keys; }
        }

		/// <summary>
        /// SQL 実行
		/// </summary>
		/// <remarks>
		/// <code>SELECT * FROM BankBranch WHERE id = @id</code>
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
		/// <param name="bankId">BankId</param>
		/// <param name="code">Code</param>
		/// <param name="name">Name</param>
		/// <param name="kana">Kana</param>
		/// <param name="updateTime">UpdateTime</param>
		/// <returns>影響を受けた行数:int</returns>
        public virtual int Insert(
                object id,
                object bankId,
                object code,
                object name,
                object kana,
                object updateTime
)
        {
            // 挿入データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 挿入データを設定
            parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
            // BankId is bound as Int32 like Id. Each argument is typed object, so the caller's
            // value goes to CreateParameter without any conversion in this method.
            parameters.Add( DatabaseFactory.CreateParameter( "@BankId", DbType.Int32, bankId ) );
            // Code is the only fixed-length string here, with size argument 3, while Name and Kana
            // below are variable-length String parameters with sizes 24 and 15.
            parameters.Add( DatabaseFactory.CreateParameter( "@Code", DbType.StringFixedLength, 3, code ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Name", DbType.String, 24, name ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Kana", DbType.String, 15, kana ) );
            // UpdateTime is bound as DateTime, and this method does not fill it in, so whatever
            // value the caller passes is what gets written.
            parameters.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

            // 挿入コマンドを実行
            return ExecuteCommand( InsertCommand, parameters );
        }

 		/// <summary>
        /// SQL 実行
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="bankId">BankId</param>
		/// <param name="code">Code</param>
		/// <param name="name">Name</param>
		/// <param name="kana">Kana</param>
		/// <param name="updateTime">UpdateTime</param>
		/// <returns>影響を受けた行数:int</returns>
		public virtual int Update(
                object id,
                object bankId,
                object code,
                object name,
                object kana,
                object updateTime
)
        {
            // 更新データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 更新データを設定
            parameters.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
            // From here the list repeats Insert's six parameters with the same names, types and
            // sizes in the same order. The two methods differ only in passing UpdateCommand
            // instead of InsertCommand.
            parameters.Add( DatabaseFactory.CreateParameter( "@BankId", DbType.Int32, bankId ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Code", DbType.StringFixedLength, 3, code ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Name", DbType.String, 24, name ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@Kana", DbType.String, 15, kana ) );
            // As in Insert, the UpdateTime value comes from the caller unchanged.
            parameters.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

            // 更新コマンドを実行
            return ExecuteCommand( UpdateCommand, parameters );
        }

 		/// <summary>
        /// SQL 実行
        /// <code>DELETE FROM BankBranch WHERE Id = @Id </code>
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
