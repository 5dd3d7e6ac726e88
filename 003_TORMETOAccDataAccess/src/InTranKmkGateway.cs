/*
 * Maintains the InTranKmk table, or one named at construction, whose rows pair an Id with a KmkId
 * and an UpdateTime. Key-based Select, Insert and Update on Id go through the TableGateway base's
 * queries. The two deletes write their own SQL against TableForArea, one by Id and one by KmkId.
 */
namespace TORMETO.Acc.DataAccess
{
    using System.Text;
    using System.Collections.Generic;
    using System.Data;
    using TORMETO.BaseFramework.DB;
    using TORMETO.BaseFramework.Util;
    using TORMETO.BusinessComponent;
	using TORMETO.Acc.BusinessEntity;

	/// <summary>
	/// 対象科目データアクセスクラスです。
	/// </summary>
	internal class InTranKmkGateway : TableGateway
	{
		/// <summary>
		/// This removes every row whose KmkId matches, whatever its Id. KmkId is not in s_Keys, so
		/// the statement is not limited to a single row: if Ids 3 and 8 both hold KmkId 100, both
		/// are removed.
		/// </summary>
		public virtual int DeleteByKmkId(int kmkId )
		{
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@KmkId", DbType.Int32, kmkId ) );

			StringBuilder query = new StringBuilder( "DELETE FROM " + this.TableForArea + 
				" WHERE KmkId = @KmkId " );

			return this.ExecuteCommand( query, paramArray );
		}

		/// <summary>
		/// テーブル名を返します。
		/// </summary>
		protected override string Table
		{
			get{return this.m_Table;}
		}

		/// <summary>
		/// 列名一覧を返します。
		/// </summary>
		protected override string[] Columns
		{
			get{return s_Columns;}
		}

        /// <summary>
        /// Default table name; only a non-empty constructor argument replaces it.
        /// </summary>
        private string m_Table = "InTranKmk";

		public InTranKmkGateway()
		{
		}

        /// <summary>
        /// A null or empty argument keeps InTranKmk.
        /// </summary>
        public InTranKmkGateway(string table)
		{
            if (!string.IsNullOrEmpty(table))
            {
                this.m_Table = table;
            }
		}

        /// <summary>
        /// 主キーの列名を返します。
        /// </summary>
        protected override string[] Keys
        {
            get { return s_Keys; }
        }

		/// <summary>
		/// 指定したキーで検索を行い、該当するレコードを返します。
		/// </summary>
		public virtual IDataReader Select(int id )
		{
			// Id is the only key column, so it alone selects the row. The caller must close the
			// returned IDataReader.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );

			return this.ExecuteReader( this.SelectByKeysQuery, paramArray );
		}

		/// <summary>
		/// 指定した列のデータをINSERTします。
		/// </summary>
		public virtual int Insert( object id, 
			object kmkId, 
			object updateTime )
		{
            // There are three parameters in s_Columns order: Id and KmkId as Int32, UpdateTime as
            // DateTime.
            List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@KmkId", DbType.Int32, kmkId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			return this.ExecuteCommand( this.InsertCommand, paramArray );
		}

		/// <summary>
		/// 指定した列のデータをUPDATEします。
		/// </summary>
		public virtual int Update( object id, 
			object kmkId, 
			object updateTime )
		{
			// The parameters and types are identical to Insert, and the caller provides
			// UpdateTime.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@KmkId", DbType.Int32, kmkId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			return this.ExecuteCommand( this.UpdateCommand, paramArray );
		}

		/// <summary>
		/// 指定したキーを基にデータをDELETEします。
		/// </summary>
		public virtual int Delete( int id )
		{
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );

			// This statement filters on Id only, in contrast to DeleteByKmkId above.
			StringBuilder query = new StringBuilder( "DELETE FROM " + this.TableForArea + 
				" WHERE Id = @Id " );

			return this.ExecuteCommand( query, paramArray );
		}

        /// <summary>
        /// The order matches the Insert and Update parameters.
        /// </summary>
        private static string[] s_Columns = new string[] {
            "Id",
            "KmkId",
            "UpdateTime"
        };
    
        private static string[] s_Keys = new string[] {
            "Id"
        };
	}
}
