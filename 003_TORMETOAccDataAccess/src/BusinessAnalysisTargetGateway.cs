/*
 * Reads and writes target values in BusinessAnalysisTarget, or in a table named at construction,
 * with one row per AnalysisPatternId, Institution and BusinessAnalysisExpressionId triple. The
 * Table, Columns and Keys overrides feed the TableGateway base. Its SelectByKeysQuery,
 * InsertCommand and UpdateCommand run with parameters named after the columns, while Delete
 * composes its own SQL against TableForArea.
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
	/// 経営分析目標値設定データアクセスクラスです。
	/// </summary>
	internal class BusinessAnalysisTargetGateway : TableGateway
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
        private string m_Table = "BusinessAnalysisTarget";

		public BusinessAnalysisTargetGateway()
		{
		}

        /// <summary>
        /// A null or empty argument leaves m_Table at BusinessAnalysisTarget.
        /// </summary>
        public BusinessAnalysisTargetGateway(string table)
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
		public virtual IDataReader Select(int analysisPatternId, InstitutionType institution, int businessAnalysisExpressionId )
		{
			// Institution arrives as InstitutionType but is declared here as DbType.Int16, so its
			// numeric value is what reaches the Institution column.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@AnalysisPatternId", DbType.Int32, analysisPatternId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Institution", DbType.Int16, institution ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@BusinessAnalysisExpressionId", DbType.Int32, businessAnalysisExpressionId ) );

			return this.ExecuteReader( this.SelectByKeysQuery, paramArray );
		}

		/// <summary>
		/// 指定した列のデータをINSERTします。
		/// </summary>
		public virtual int Insert( object analysisPatternId, 
			object institution, 
			object businessAnalysisExpressionId, 
			object target )
		{
            // There are four parameters in s_Columns order. The three key parts are Int32, Int16
            // and Int32, and Target is Currency. Institution is object here, unlike in Select and
            // Delete, so the compiler accepts either an InstitutionType or a plain number.
            List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@AnalysisPatternId", DbType.Int32, analysisPatternId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Institution", DbType.Int16, institution ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@BusinessAnalysisExpressionId", DbType.Int32, businessAnalysisExpressionId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Target", DbType.Currency, target ) );

			return this.ExecuteCommand( this.InsertCommand, paramArray );
		}

		/// <summary>
		/// 指定した列のデータをUPDATEします。
		/// </summary>
		public virtual int Update( object analysisPatternId, 
			object institution, 
			object businessAnalysisExpressionId, 
			object target )
		{
			// This method takes the same four parameters and types as Insert, so the two lists
			// have to change together.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@AnalysisPatternId", DbType.Int32, analysisPatternId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Institution", DbType.Int16, institution ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@BusinessAnalysisExpressionId", DbType.Int32, businessAnalysisExpressionId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Target", DbType.Currency, target ) );

			return this.ExecuteCommand( this.UpdateCommand, paramArray );
		}

		/// <summary>
		/// 指定したキーを基にデータをDELETEします。
		/// </summary>
		public virtual int Delete( int analysisPatternId, InstitutionType institution, int businessAnalysisExpressionId )
		{
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@AnalysisPatternId", DbType.Int32, analysisPatternId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@Institution", DbType.Int16, institution ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@BusinessAnalysisExpressionId", DbType.Int32, businessAnalysisExpressionId ) );

			// All three key parts must match. For example, pattern 5, Institution 1 and expression
			// 20 removes only that combination and leaves the other expressions of pattern 5
			// untouched.
			StringBuilder query = new StringBuilder( "DELETE FROM " + this.TableForArea + 
				" WHERE AnalysisPatternId = @AnalysisPatternId " + 
				"AND Institution = @Institution " + 
				"AND BusinessAnalysisExpressionId = @BusinessAnalysisExpressionId " );

			return this.ExecuteCommand( query, paramArray );
		}

        /// <summary>
        /// The order matches the parameters in Insert and Update.
        /// </summary>
        private static string[] s_Columns = new string[] {
            "AnalysisPatternId",
            "Institution",
            "BusinessAnalysisExpressionId",
            "Target"
        };
    
        /// <summary>
        /// This is a three-part key, mirrored by the arguments of Select and Delete.
        /// </summary>
        private static string[] s_Keys = new string[] {
            "AnalysisPatternId",
            "Institution",
            "BusinessAnalysisExpressionId"
        };
	}
}
