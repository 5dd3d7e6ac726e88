/*
 * Maps the InTranAdjustedData table, or a table named at construction, whose fifteen columns are
 * keyed by a single Id. Select, Insert and Update pass "@"-prefixed parameters to the base class's
 * SelectByKeysQuery, InsertCommand and UpdateCommand. Delete composes its own DELETE against
 * TableForArea. Table, Columns and Keys are the overrides through which the TableGateway base
 * learns this layout.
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
	/// 調整項目データアクセスクラスです。
	/// </summary>
	internal class InTranAdjustedDataGateway : TableGateway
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
        private string m_Table = "InTranAdjustedData";

		public InTranAdjustedDataGateway()
		{
		}

        /// <summary>
        /// A null or empty argument keeps InTranAdjustedData, while any other string changes what
        /// the Table override returns.
        /// </summary>
        public InTranAdjustedDataGateway(string table)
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
			// Only Id is needed because s_Keys holds that one column. The returned open
			// IDataReader has to be closed by the caller.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );

			return this.ExecuteReader( this.SelectByKeysQuery, paramArray );
		}

		/// <summary>
		/// 指定した列のデータをINSERTします。
		/// </summary>
		public virtual int Insert( object id, 
			object kind, 
			object type, 
			object inZanYear, 
			object month, 
			object journalClass, 
			object monthClass, 
			object mgrId, 
			object buId, 
			object kmkId, 
			object hojoId, 
			object shoId, 
			object drMoney, 
			object crMoney, 
			object updateTime )
		{
            // There are fifteen parameters in s_Columns order. Kind, Type, InZanYear and
            // JournalClass are Int16, while Month and MonthClass are Int32. DrMoney and CrMoney
            // are Currency, and UpdateTime is DateTime. The boxed arguments are paired with these
            // DbTypes, whatever the caller's own value type is.
            List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Kind", DbType.Int16, kind ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Type", DbType.Int16, type ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@InZanYear", DbType.Int16, inZanYear ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Month", DbType.Int32, month ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@JournalClass", DbType.Int16, journalClass ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@MonthClass", DbType.Int32, monthClass ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@MgrId", DbType.Int32, mgrId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@BuId", DbType.Int32, buId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@KmkId", DbType.Int32, kmkId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@HojoId", DbType.Int32, hojoId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@ShoId", DbType.Int32, shoId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@DrMoney", DbType.Currency, drMoney ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@CrMoney", DbType.Currency, crMoney ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			return this.ExecuteCommand( this.InsertCommand, paramArray );
		}

		/// <summary>
		/// 指定した列のデータをUPDATEします。
		/// </summary>
		public virtual int Update( object id, 
			object kind, 
			object type, 
			object inZanYear, 
			object month, 
			object journalClass, 
			object monthClass, 
			object mgrId, 
			object buId, 
			object kmkId, 
			object hojoId, 
			object shoId, 
			object drMoney, 
			object crMoney, 
			object updateTime )
		{
			// This method mirrors Insert exactly, UpdateTime included. The caller supplies the new
			// timestamp, because nothing in this method sets it.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Kind", DbType.Int16, kind ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Type", DbType.Int16, type ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@InZanYear", DbType.Int16, inZanYear ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Month", DbType.Int32, month ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@JournalClass", DbType.Int16, journalClass ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@MonthClass", DbType.Int32, monthClass ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@MgrId", DbType.Int32, mgrId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@BuId", DbType.Int32, buId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@KmkId", DbType.Int32, kmkId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@HojoId", DbType.Int32, hojoId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@ShoId", DbType.Int32, shoId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@DrMoney", DbType.Currency, drMoney ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@CrMoney", DbType.Currency, crMoney ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			return this.ExecuteCommand( this.UpdateCommand, paramArray );
		}

		/// <summary>
		/// 指定したキーを基にデータをDELETEします。
		/// </summary>
		public virtual int Delete( int id )
		{
			// Id is the only filter, matching the single entry in s_Keys.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );

			// The statement is built by hand against TableForArea rather than Table.
			StringBuilder query = new StringBuilder( "DELETE FROM " + this.TableForArea + 
				" WHERE Id = @Id " );

			return this.ExecuteCommand( query, paramArray );
		}

        /// <summary>
        /// The order matches the parameters in Insert and Update.
        /// </summary>
        private static string[] s_Columns = new string[] {
            "Id",
            "Kind",
            "Type",
            "InZanYear",
            "Month",
            "JournalClass",
            "MonthClass",
            "MgrId",
            "BuId",
            "KmkId",
            "HojoId",
            "ShoId",
            "DrMoney",
            "CrMoney",
            "UpdateTime"
        };
    
        /// <summary>
        /// This single key column is what Select and Delete take.
        /// </summary>
        private static string[] s_Keys = new string[] {
            "Id"
        };
	}
}
