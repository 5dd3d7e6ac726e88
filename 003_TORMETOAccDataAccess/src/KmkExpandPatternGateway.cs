/*
 * Maps the KmkExpandPattern table, or one named at construction, with one row per Id holding a
 * Name, an OutputKmkGroup and an UpdateTime. Select, Insert and Update run the TableGateway base's
 * key-based query and commands with parameters named after the columns. Delete builds its own
 * statement against TableForArea. Public constants give the table name, column names and Name's
 * length.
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
	/// 科目展開パターンデータアクセスクラスです。
	/// </summary>
	internal class KmkExpandPatternGateway : TableGateway
	{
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
        private string m_Table = "KmkExpandPattern";
        /// <summary>
        /// new hides a TableName member inherited from the base. Unlike m_Table, this value is
        /// unaffected by the constructor argument.
        /// </summary>
        public new const string TableName = "KmkExpandPattern";
        public const string Id = "Id";
        public const string Name = "Name";
        public const int NameLength = 40;
        public const string OutputKmkGroup = "OutputKmkGroup";
        public const string UpdateTime = "UpdateTime";

		public KmkExpandPatternGateway()
		{
		}

        /// <summary>
        /// A null or empty argument keeps KmkExpandPattern.
        /// </summary>
        public KmkExpandPatternGateway(string table)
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
			// Id is the single key column. The caller must close the returned IDataReader.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );

			return this.ExecuteReader( this.SelectByKeysQuery, paramArray );
		}

		/// <summary>
		/// 指定した列のデータをINSERTします。
		/// </summary>
		public virtual int Insert( object id, 
			object name, 
			object outputKmkGroup, 
			object updateTime )
		{
            // There are four parameters in s_Columns order. Name is a fixed-length string of size
            // 40, OutputKmkGroup is Int16 and UpdateTime is DateTime.
            List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Name", DbType.StringFixedLength, 40, name ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@OutputKmkGroup", DbType.Int16, outputKmkGroup ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			return this.ExecuteCommand( this.InsertCommand, paramArray );
		}

		/// <summary>
		/// 指定した列のデータをUPDATEします。
		/// </summary>
		public virtual int Update( object id, 
			object name, 
			object outputKmkGroup, 
			object updateTime )
		{
			// This method uses the same parameters and types as Insert, and the caller supplies
			// UpdateTime.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Name", DbType.StringFixedLength, 40, name ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@OutputKmkGroup", DbType.Int16, outputKmkGroup ) );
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

			// Rows are matched on Id alone, through TableForArea rather than Table.
			StringBuilder query = new StringBuilder( "DELETE FROM " + this.TableForArea + 
				" WHERE Id = @Id " );

			return this.ExecuteCommand( query, paramArray );
		}

        /// <summary>
        /// The order matches the Insert and Update parameters.
        /// </summary>
        private static string[] s_Columns = new string[] {
            "Id",
            "Name",
            "OutputKmkGroup",
            "UpdateTime"
        };
    
        private static string[] s_Keys = new string[] {
            "Id"
        };
	}
}
