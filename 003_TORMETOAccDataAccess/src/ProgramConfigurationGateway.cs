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
    internal class ProgramConfigurationGateway : TableGateway
    {
        /// <summary>
        /// There are three columns. ProgramId is sent as text of size 10, and Configuration is sent
        /// without a fixed size.
        /// </summary>
        private static string[] s_Columns = new string[] { 
                "ProgramId", 
				"Configuration", 
				"UpdateTime"
        };
        /// <summary>
        /// ProgramId is the key column.
        /// </summary>
        private static string[] s_Keys = new string[] {
                "ProgramId",
                
        };

        /// <summary>
        /// テーブル名
        /// </summary> 
        private string m_Table = "ProgramConfiguration";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProgramConfigurationGateway()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public ProgramConfigurationGateway( string table )
        {
            // A null or empty name keeps the default "ProgramConfiguration".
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
		/// <code>SELECT * FROM ProgramConfiguration WHERE ProgramId = @ProgramId</code>
		/// </remarks>
		/// <param name="programId">ProgramId</param>
		/// <returns>IDataReader:<see cref="System.Data.IDataReader"/></returns>
        public virtual IDataReader Select( string programId)
        {
		    // 挿入データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 挿入データを設定
			parameters.Add( DatabaseFactory.CreateParameter( "@ProgramId", DbType.String, 10, (object)programId ) );

            // SELECT
            return ExecuteReader( SelectByKeysQuery, parameters );
        }

 		/// <summary>
        /// SQL 実行
		/// </summary>
		/// <param name="programId">ProgramId</param>
		/// <param name="configuration">Configuration</param>
		/// <param name="updateTime">UpdateTime</param>
		/// <returns>影響を受けた行数:int</returns>
        public virtual int Insert(
                object programId,
                object configuration,
                object updateTime
)
        {
            // 挿入データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 挿入データを設定
            parameters.Add( DatabaseFactory.CreateParameter( "@ProgramId", DbType.String, 10, programId ) );
            // In ADO.NET a size of -1 marks an unbounded (max) string, so the Configuration text
            // is not cut to a fixed length. The same size is used in Update.
            parameters.Add( DatabaseFactory.CreateParameter( "@Configuration", DbType.String, -1, configuration ) );
            // UpdateTime is taken from the caller as it is. Nothing here sets the current time.
            parameters.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

            // 挿入コマンドを実行
            return ExecuteCommand( InsertCommand, parameters );
        }

 		/// <summary>
        /// SQL 実行
		/// </summary>
		/// <param name="programId">ProgramId</param>
		/// <param name="configuration">Configuration</param>
		/// <param name="updateTime">UpdateTime</param>
		/// <returns>影響を受けた行数:int</returns>
		public virtual int Update(
                object programId,
                object configuration,
                object updateTime
)
        {
            // 更新データを定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // 更新データを設定
            parameters.Add( DatabaseFactory.CreateParameter( "@ProgramId", DbType.String, 10, programId ) );
            // This must match Insert: -1 here keeps Configuration unbounded in updates as well.
            parameters.Add( DatabaseFactory.CreateParameter( "@Configuration", DbType.String, -1, configuration ) );
            parameters.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

            // 更新コマンドを実行
            return ExecuteCommand( UpdateCommand, parameters );
        }

 		/// <summary>
        /// SQL 実行
        /// <code>DELETE FROM ProgramConfiguration WHERE ProgramId = @ProgramId </code>
		/// </summary>
		/// <param name="programId">ProgramId</param>
		/// <returns>影響を受けた行数:int</returns>
        public virtual int Delete( string programId)
        {
            // キー項目を定義
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // キー項目を設定
            parameters.Add( DatabaseFactory.CreateParameter( "@ProgramId", DbType.String, 10, (object)programId ) );

            // DELETE コマンド
            StringBuilder sql = new StringBuilder("DELETE FROM " + TableForArea + " WHERE ProgramId = @ProgramId ");

            // DELETE
            return ExecuteCommand( sql, parameters );
        }
    }
}
