/*
 * Reads and writes the financial-statements pattern tables FinancialStatementsHeader,
 * FinancialStatementsLayout and FinancialStatementsEdit through a TableGateway subclass bound to
 * one of those names when it is constructed. The same name constants drive the Columns switch,
 * which keeps each table name tied to its column list, and Id is the only key for all three
 * tables. InsertEdit and the two update methods build typed parameter lists in column order for
 * the instance's InsertCommand or UpdateCommand. The delete methods use either the base
 * DeleteCommand or DELETE text built from Table.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// テーブルクラス
	/// </summary>
	class FinancialStatementsPatternGateway : TableGateway
	{
        // テーブル名
        internal const string Header = "FinancialStatementsHeader";
        internal const string Layout = "FinancialStatementsLayout";
        internal const string Edit = "FinancialStatementsEdit";

        #region TableName

		// テーブル名
		private string m_Table = string.Empty;
		/// <summary>
		/// These are public aliases of the internal constants above. Passing one of them to the
		/// constructor is what lets Columns resolve a column list.
		/// </summary>
		public const string TableNameEdit = Edit;
		public const string TableNameHeader = Header;
		public const string TableNameLayout = Layout;
		/// <summary>
		/// TableNameプロパティ
		/// </summary>
        protected override string Table
		{
			get
			{
				// Only the constructor sets this value. If it received a null or empty argument,
				// the value stays empty.
				return m_Table;
			}
		}

		/// <summary>
		/// 列名
		/// </summary>
		/// <remarks>見出し</remarks>
		private static string[] s_ColumnsHeader = new string[]
			{
				"Id"
				, "Name"
				, "ProductType"
				, "LayoutPattern"
				, "Pattern"
				, "Version"
				, "UpdateTime"
			};
		/// <summary>
		/// 列名
		/// </summary>
		/// <remarks>レイアウト</remarks>
		private static string[] s_ColumnsLayout = new string[]
			{
				"Id"
				, "FinancialStatementsHeaderId"
				, "OrderNumber"
				, "PaperType"
				, "DisplayItemType"
				, "Indent"
				, "Layer"
				, "GroupCategory"
				, "GroupType"
				, "DrCrMode"
				, "ItemCode"
				, "ItemName"
				, "ItemNamePrefixType"
				, "ItemNameSuffix"
				, "CalculationOutputType"
				, "Version"
				, "UpdateTime"
			};
		/// <summary>
		/// 列名
		/// </summary>
		/// <remarks>加工</remarks>
		private static string[] s_ColumnsEdit = new string[]
			{
				"Id"
				, "FinancialStatementsHeaderId"
				, "FinancialStatementsLayoutId"
				, "OrderNumber"
				, "PaperType"
				, "DisplayItemType"
				, "ItemName"
				, "InsertPositionKmkId"
				, "InsertPositionHojoId"
				, "UpdateTime" 
			};

		/// <summary>
		/// Columnsプロパティ
		/// </summary>
        protected override string[] Columns
		{
			get
			{
				string[] columns = null;
				// The match is against the exact constant values. For example, a gateway built
				// with TableNameLayout gets the seventeen-column s_ColumnsLayout, and any other
				// name gets null.
				switch( this.Table )
				{
				case Header:
					columns = s_ColumnsHeader;
					break;
				case Layout:
					columns = s_ColumnsLayout;
					break;
				case Edit:
					columns = s_ColumnsEdit;
					break;
				}

				// The shared static array is returned, so any change made to it affects every
				// instance.
				return columns;

			}		


		}
		#endregion

		#region Constructor

		
		/// <summary>
		/// テーブル指定付きのコンストラクタ
		/// </summary>
		/// <param name="table"></param>
		public FinancialStatementsPatternGateway(string table ) : base()
		{
			// This is the only constructor, so every instance gets its name here. A null or empty
			// name still leaves m_Table empty and Columns null.
			if( !System.String.IsNullOrEmpty( table ) )
			{
				this.m_Table = table;
			}
		}

		#endregion

		#region KeyColumns
		/// <summary>
		/// 主キーの列名
		/// </summary>
		private static string[] s_Keys = new string[]
			{
				"Id"
			};
                
		/// <summary>
		/// Keysプロパティ
		/// </summary>
        protected override string[] Keys
		{
			get
			{
				// Id is the key for all three tables.
				return s_Keys;
			}

		}
		#endregion

		#region Selectメソッド

		#region 指定した条件に合致したデータを取得

		/// <summary>
		/// 指定した条件に合致したデータを取得
		/// </summary>
		/// <param name="id">Id</param>
		/// <returns>IDataReader</returns>
		public virtual System.Data.IDataReader Select( int id )
		{
			//パラメータ設定
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			// This is bound without a DbType. The name @Id matches the single key in s_Keys.
			al.Add( DatabaseFactory.CreateParameter( "@Id", id ) );

			return base.ExecuteReader( this.SelectByKeysQuery, al );
		}
		

		#endregion
		#endregion

		#region Insertメソッド

		#region 加工単位での挿入
		/// <summary>
		/// 挿入
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="financialStatementsHeaderId">財務諸表見出しID</param>
		/// <param name="financialStatementsLayoutId">財務諸表レイアウトID</param>
		/// <param name="orderNumber">並び順</param>
		/// <param name="paperType">改行区分</param>
		/// <param name="displayItemType">表示項目</param>
		/// <param name="itemName">科目名</param>
		/// <param name="insertPositionKmkId">挿入位置科目ID</param>
		/// <param name="insertPositionHojoId">挿入位置補助ID</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>処理行数</returns>
		public virtual int InsertEdit( 
			 object id
			 , object financialStatementsHeaderId
			 , object financialStatementsLayoutId
			 , object orderNumber
			 , object paperType
			 , object displayItemType
			 , object itemName
			 , object insertPositionKmkId
			 , object insertPositionHojoId
			 , object updateTime
)
		{
			//コマンド文生成
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// Ten parameters follow s_ColumnsEdit in order, ending with UpdateTime, a column that
			// edit rows carry in this gateway.
			paramList.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@FinancialStatementsHeaderId", DbType.Int32, financialStatementsHeaderId ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@FinancialStatementsLayoutId", DbType.Int32, financialStatementsLayoutId ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@OrderNumber", DbType.Int32, orderNumber ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@PaperType", DbType.Int16, paperType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@DisplayItemType", DbType.Int16, displayItemType ) );
			// ItemName is sized 42 here, compared with 40 for the header Name.
			paramList.Add( DatabaseFactory.CreateParameter( "@ItemName", DbType.String, 42, itemName ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@InsertPositionKmkId", DbType.Int32, insertPositionKmkId ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@InsertPositionHojoId", DbType.Int32, insertPositionHojoId ) );
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// The method does not choose a table, so it must run on an instance bound to
			// FinancialStatementsEdit.
			return base.ExecuteCommand( this.InsertCommand, paramList );

		}
		#endregion


		#endregion

		#region Updateメソッド

		#region 見出し単位での更新
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="name">名称</param>
		/// <param name="productType">商品</param>
		/// <param name="layoutPattern">レイアウトパターン</param>
		/// <param name="pattern">パターン番号</param>
		/// <param name="version">バージョン</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>処理行数</returns>
		public virtual int UpdateHeader( 
			 object id
			 , object name
			 , object productType
			 , object layoutPattern
			 , object pattern
			 , object version
			 , object updateTime
)
		{
			//コマンド文生成
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// These seven parameters match s_ColumnsHeader, including ProductType sent as Int16.
			paramList.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Name", DbType.String, 40, name ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@ProductType", DbType.Int16, productType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@LayoutPattern", DbType.Int16, layoutPattern ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Pattern", DbType.Int32, pattern ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Version", DbType.Int32, version ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			// This needs an instance bound to FinancialStatementsHeader.
			return base.ExecuteCommand( this.UpdateCommand, paramList );

		}
		#endregion


		#region 加工単位での更新
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="financialStatementsHeaderId">財務諸表見出しID</param>
		/// <param name="financialStatementsLayoutId">財務諸表レイアウトID</param>
		/// <param name="orderNumber">並び順</param>
		/// <param name="paperType">改行区分</param>
		/// <param name="displayItemType">表示項目</param>
		/// <param name="itemName">科目名</param>
		/// <param name="insertPositionKmkId">挿入位置科目ID</param>
		/// <param name="insertPositionHojoId">挿入位置補助ID</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>処理行数</returns>
		public virtual int UpdateEdit( 
			 object id
			 , object financialStatementsHeaderId
			 , object financialStatementsLayoutId
			 , object orderNumber
			 , object paperType
			 , object displayItemType
			 , object itemName
			 , object insertPositionKmkId
			 , object insertPositionHojoId
			 , object updateTime
)
		{
			//コマンド文生成
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// The ten parameters and their sizes are the same as in InsertEdit, and Id selects the
			// row.
			paramList.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@FinancialStatementsHeaderId", DbType.Int32, financialStatementsHeaderId ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@FinancialStatementsLayoutId", DbType.Int32, financialStatementsLayoutId ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@OrderNumber", DbType.Int32, orderNumber ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@PaperType", DbType.Int16, paperType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@DisplayItemType", DbType.Int16, displayItemType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@ItemName", DbType.String, 42, itemName ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@InsertPositionKmkId", DbType.Int32, insertPositionKmkId ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@InsertPositionHojoId", DbType.Int32, insertPositionHojoId ) );
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// This needs an instance bound to FinancialStatementsEdit.
			return base.ExecuteCommand( this.UpdateCommand, paramList );

		}
		#endregion


		#endregion

		#region deleteメソッド

		#region 加工単位での削除
		/// <summary>
		/// 加工単位での削除
		/// </summary>
		/// <param name="id">加工テーブルID</param>
		/// <returns>処理行数</returns>
		public virtual int DeleteEdit(int id )
		{
			List<System.Data.IDbDataParameter> paramList = new List<System.Data.IDbDataParameter>();
			// The id is typed Int32 and named @Id, after the single key, for the base
			// DeleteCommand. This overload removes one row by its Id.
			paramList.Add( DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );

			return base.ExecuteCommand(this.DeleteCommand, paramList);
		}
		#endregion

		#region 財務諸表加工全削除
		/// <summary>
		/// 財務諸表加工削除
		/// </summary>
		/// <returns>処理行数</returns>
        public virtual int DeleteEdit()
		{
			// The text is built from Table, not TableForArea, and has no WHERE clause, so every
			// row of the bound table is removed. Called on a gateway bound to
			// FinancialStatementsEdit, it empties that table.
			StringBuilder command = new StringBuilder("DELETE FROM " + this.Table );

			// This ExecuteCommand overload takes no parameter list because the statement has no
			// placeholders.
			return base.ExecuteCommand(command );
		}
		#endregion

		/// <summary>
		/// 指定したIDを削除
		/// </summary>
		/// <param name="id">財務諸表見出しID</param>
		/// <returns>処理行数</returns>
		public virtual int DeleteEditByHeaderId(int id)
		{
			ArrayList paramList = new ArrayList();
			// The header id is bound as @Id and compared with FinancialStatementsHeaderId below.
			// For example, id 4 removes every row whose FinancialStatementsHeaderId is 4.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", id));

			// This uses Table, like the parameterless DeleteEdit. Only the layout and edit column
			// lists contain FinancialStatementsHeaderId, so the instance must be bound to one of
			// those tables.
			StringBuilder query = new StringBuilder("DELETE FROM " + this.Table + " WHERE FinancialStatementsHeaderId = @Id ");
			return base.ExecuteCommand(query, paramList);
		}
		#endregion
	}
}
