/*
 * Writes rows of KmkExpandPatternEntry, or of a table named at construction; each row ties a
 * PatternId and PaperType to an ItemCode, KmkId and CyuId. s_Keys is empty, so there is no lookup
 * by key. Rows are added or changed through the base class's InsertCommand and UpdateCommand. They
 * are removed either per PatternId or all at once, both by hand-written DELETEs against
 * TableForArea. Public constants expose the table name, the column names and the ItemCode length
 * to other code.
 */
namespace TORMETO.Acc.DataAccess
{
    using System.Text;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using TORMETO.BaseFramework.DB;
    using TORMETO.BaseFramework.Util;
    using TORMETO.BusinessComponent;
	using TORMETO.Acc.BusinessEntity;

	/// <summary>
	/// 科目展開パターン明細データアクセスクラスです。
	/// </summary>
	internal class KmkExpandPatternEntryGateway : TableGateway
	{
		/// <summary>
		/// This removes all rows with the given PatternId. The parameter is created through the
		/// CreateParameter overload without a DbType and collected in a non-generic ArrayList,
		/// unlike the other methods in this class.
		/// </summary>
		public virtual int Delete(int patternId)
		{
            ArrayList paramArray = new ArrayList();
            paramArray.Add(DatabaseFactory.CreateParameter("@PatternId", patternId));

			StringBuilder query = new StringBuilder( "DELETE FROM " + this.TableForArea + 
				" WHERE PatternId = @PatternId");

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

        private string m_Table = "KmkExpandPatternEntry";
        /// <summary>
        /// new hides a TableName member inherited from the base. This value starts equal to
        /// m_Table, but only m_Table follows the constructor argument.
        /// </summary>
        public new const string TableName = "KmkExpandPatternEntry";
        public const string CyuId = "CyuId";
        public const string ItemCode = "ItemCode";
        public const int ItemCodeLength = 4;
        public const string KmkId = "KmkId";
        public const string PaperType = "PaperType";
        public const string PatternId = "PatternId";

		public KmkExpandPatternEntryGateway()
		{
		}

        /// <summary>
        /// A null or empty argument keeps KmkExpandPatternEntry.
        /// </summary>
        public KmkExpandPatternEntryGateway(string table)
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
		/// 指定した列のデータをINSERTします。
		/// </summary>
		public virtual int Insert( object patternId, 
			object paperType, 
			object itemCode, 
			object kmkId, 
			object cyuId )
		{
            // There are five parameters in s_Columns order. PaperType is Int16, ItemCode is a
            // fixed-length string of size 4 (ItemCodeLength), and the rest are Int32.
            List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@PatternId", DbType.Int32, patternId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@PaperType", DbType.Int16, paperType ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@ItemCode", DbType.StringFixedLength, 4, itemCode ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@KmkId", DbType.Int32, kmkId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@CyuId", DbType.Int32, cyuId ) );

			return this.ExecuteCommand( this.InsertCommand, paramArray );
		}

		/// <summary>
		/// 指定した列のデータをUPDATEします。
		/// </summary>
		public virtual int Update( object patternId, 
			object paperType, 
			object itemCode, 
			object kmkId, 
			object cyuId )
		{
			// This method uses the same parameters and types as Insert.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();
			paramArray.Add( DatabaseFactory.CreateParameter( "@PatternId", DbType.Int32, patternId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@PaperType", DbType.Int16, paperType ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@ItemCode", DbType.StringFixedLength, 4, itemCode ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@KmkId", DbType.Int32, kmkId ) );
			paramArray.Add( DatabaseFactory.CreateParameter( "@CyuId", DbType.Int32, cyuId ) );

			return this.ExecuteCommand( this.UpdateCommand, paramArray );
		}

		/// <summary>
		/// 全データをDELETEします。
		/// </summary>
		public virtual int Delete()
		{
			// There is no WHERE clause, so every row in TableForArea is deleted, and the parameter
			// list stays empty.
			List<IDbDataParameter> paramArray = new List<IDbDataParameter>();

			StringBuilder query = new StringBuilder( "DELETE FROM " + this.TableForArea);

			return this.ExecuteCommand( query, paramArray );
		}

        /// <summary>
        /// The order matches the Insert and Update parameters.
        /// </summary>
        private static string[] s_Columns = new string[] {
            "PatternId",
            "PaperType",
            "ItemCode",
            "KmkId",
            "CyuId"
        };
    
        /// <summary>
        /// This list is empty, so the class offers no key-based Select. Removal goes by PatternId
        /// or clears the whole table.
        /// </summary>
        private static string[] s_Keys = new string[] {
        };
    }
}
