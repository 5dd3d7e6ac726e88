/*
 * Reads and writes rows of the BusinessAnalysisItemEntry table, or of a table named at
 * construction, keyed by the BusinessAnalysisItemId and LineNumber pair. The Table, Columns and
 * Keys overrides describe the table to the TableGateway base. Select, Insert and Update run the
 * base class's SelectByKeysQuery, InsertCommand and UpdateCommand with parameters named "@" plus
 * each column name. Delete writes its own DELETE against TableForArea. The only state an instance
 * holds is the table name fixed by its constructor.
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
	/// 経営分析金額入力データアクセスクラスです。
	/// </summary>
	internal class BusinessAnalysisItemEntryGateway : TableGateway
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
        /// Default table name, read back by the Table override on every access; only the string
        /// constructor can replace it.
        /// </summary>
        private string m_Table = "BusinessAnalysisItemEntry";

		public BusinessAnalysisItemEntryGateway()
		{
		}

        /// <summary>
        /// A null or empty name keeps the default, so passing "" still targets
        /// BusinessAnalysisItemEntry, while any non-empty name replaces what the Table override
        /// returns for the life of this instance.
        /// </summary>
        public BusinessAnalysisItemEntryGateway(string table)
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
		public virtual IDataReader Select(int businessAnalysisItemId, int lineNumber )
		{
			// Both values are the key pair listed in s_Keys, named "@" plus each key column. The
			// result is an open IDataReader, which the caller has to read and close.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@BusinessAnalysisItemId", DbType.Int32, businessAnalysisItemId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@LineNumber", DbType.Int32, lineNumber ) );

			return this.ExecuteReader( this.SelectByKeysQuery, paramArray );
		}

		/// <summary>
		/// 指定した列のデータをINSERTします。
		/// </summary>
		public virtual int Insert( object businessAnalysisItemId, 
			object lineNumber, 
			object dataType, 
			object kmkId, 
			object cyuId, 
			object shoId, 
			object itemId, 
			object calculationCode, 
			object numeric, 
			object markType )
		{
            // There is one parameter per entry of s_Columns, in the same order. DataType and
            // MarkType are Int16, CalculationCode is a fixed-length string of size 4, and Numeric
            // is Currency. Arguments are object-typed, so the caller must pass values that fit
            // those DbTypes.
            List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@BusinessAnalysisItemId", DbType.Int32, businessAnalysisItemId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@LineNumber", DbType.Int32, lineNumber ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@DataType", DbType.Int16, dataType ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@KmkId", DbType.Int32, kmkId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@CyuId", DbType.Int32, cyuId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@ShoId", DbType.Int32, shoId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@ItemId", DbType.Int32, itemId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@CalculationCode", DbType.StringFixedLength, 4, calculationCode ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Numeric", DbType.Currency, numeric ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@MarkType", DbType.Int16, markType ) );

			return this.ExecuteCommand( this.InsertCommand, paramArray );
		}

		/// <summary>
		/// 指定した列のデータをUPDATEします。
		/// </summary>
		public virtual int Update( object businessAnalysisItemId, 
			object lineNumber, 
			object dataType, 
			object kmkId, 
			object cyuId, 
			object shoId, 
			object itemId, 
			object calculationCode, 
			object numeric, 
			object markType )
		{
			// This method uses the same ten parameters and types as Insert, key columns included,
			// so a type change for any column has to be made in both methods.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@BusinessAnalysisItemId", DbType.Int32, businessAnalysisItemId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@LineNumber", DbType.Int32, lineNumber ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@DataType", DbType.Int16, dataType ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@KmkId", DbType.Int32, kmkId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@CyuId", DbType.Int32, cyuId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@ShoId", DbType.Int32, shoId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@ItemId", DbType.Int32, itemId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@CalculationCode", DbType.StringFixedLength, 4, calculationCode ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Numeric", DbType.Currency, numeric ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@MarkType", DbType.Int16, markType ) );

			return this.ExecuteCommand( this.UpdateCommand, paramArray );
		}

		/// <summary>
		/// 指定したキーを基にデータをDELETEします。
		/// </summary>
		public virtual int Delete( int businessAnalysisItemId, int lineNumber )
		{
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@BusinessAnalysisItemId", DbType.Int32, businessAnalysisItemId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@LineNumber", DbType.Int32, lineNumber ) );

			StringBuilder query = new StringBuilder( "DELETE FROM " + this.TableForArea + 
				" WHERE BusinessAnalysisItemId = @BusinessAnalysisItemId " + 
				"AND LineNumber = @LineNumber " );

			return this.ExecuteCommand( query, paramArray );
		}

        /// <summary>
        /// The order matches the parameter order in Insert and Update.
        /// </summary>
        private static string[] s_Columns = new string[] {
            "BusinessAnalysisItemId",
            "LineNumber",
            "DataType",
            "KmkId",
            "CyuId",
            "ShoId",
            "ItemId",
            "CalculationCode",
            "Numeric",
            "MarkType"
        };
    
        /// <summary>
        /// This is a two-part key, and Select and Delete take exactly these two values.
        /// </summary>
        private static string[] s_Keys = new string[] {
            "BusinessAnalysisItemId",
            "LineNumber"
        };
	}
}
