/*
 * Reads and writes the three cash-flow pattern tables, CashFlowHeader, CashFlowLayout and
 * CashFlowEdit, through one TableGateway subclass whose instance is bound to a single table name
 * when it is constructed. The Columns override switches on that name to give the base class the
 * column list for that table, and Keys names Id alone for every table. The insert and update
 * methods build typed parameter lists in column order and run the instance's InsertCommand or
 * UpdateCommand, so each must be called on an instance built for the matching table. The delete
 * methods write their own DELETE text, either against the instance's TableForArea or against fixed
 * table names.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 
	/// <para>修 正 日　：　2014/04/11</para>
	/// <para>管 理 番 号　：　10.1.0.2</para>
	/// <para>修　正　内　容　：　TableForAreaの対応</para>
	/// 
	/// </summary>
	class CashFlowPatternGateway : TableGateway
	{
		#region TableName

		/// <summary>
		/// Stays empty unless the table constructor receives a non-empty name. The default
		/// constructor leaves it empty, and Columns then finds no match and returns null.
		/// </summary>
		private string m_Table = string.Empty;
		/// <summary>
		/// TableNameプロパティ
		/// </summary>
        protected override string Table
		{
			get
			{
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
				, "CashFlowHeaderId"
				, "OrderNumber"
				, "AttributeType"
				, "PaperType"
				, "GroupCategory"
				, "GroupType"
				, "DrCrMode"
				, "DisplayItemType"
				, "ItemName"
				, "Indent"
				, "LayoutPattern"
				, "FollowKmkDrCrMode"
				, "Pattern"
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
				, "CashFlowHeaderId"
				, "CashFlowLayoutId"
				, "OrderNumber"
				, "EditItemType"
				, "ItemName"
				, "InsertPositionKmkId"
				, "InsertPositionHojoId"
			};


 
		/// <summary>
		/// Columnsプロパティ
		/// </summary>
        protected override string[] Columns
		{
			get
			{
				// テーブル名に応じた列名をとりだす
				// 配列ディクショナリの利用も検討できるが
				// オーバーヘッドの少ない、スピードを重視して
				// switch文での対応とする。

				string[] columns = null;
				// The match is exact and case-sensitive on the name given to the constructor. Any
				// other name, including the empty default, leaves columns null. For example, new
				// CashFlowPatternGateway("CashFlowLayout") selects the sixteen-entry
				// s_ColumnsLayout.
				switch( this.Table )
				{
				case "CashFlowHeader":
					columns = s_ColumnsHeader;
					break;

				case "CashFlowLayout":
					columns = s_ColumnsLayout;
					break;

				case "CashFlowEdit":
					columns = s_ColumnsEdit;
					break;
				}

				// The shared static array itself is returned, so a caller that writes into it
				// changes the column list for every instance.
				return columns;

			}		

		}
		#endregion

		#region Constructor
		/// <summary>
		/// デフォルトのコンストラクタ
		/// </summary>
		public CashFlowPatternGateway() : base()
		{

		}

		/// <summary>
		/// テーブル指定付きのコンストラクタ
		/// </summary>
		/// <param name="table"></param>
		public CashFlowPatternGateway( string table ) : base()
		{
			// A null or empty name is ignored and m_Table keeps its empty value, so the instance
			// then behaves like one built with the default constructor.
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
				// The single key column Id applies to whichever of the three tables the instance
				// is bound to.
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
			// The name @Id lines up with the only key in s_Keys. This call passes no DbType,
			// unlike the insert and update methods below.
			al.Add( DatabaseFactory.CreateParameter( "@Id", id ) );

			// Which table is read depends only on the name the instance was constructed with; the
			// method itself does not pick one.
			return base.ExecuteReader( this.SelectByKeysQuery, al );
		}
		#endregion
		#endregion

		#region Insertメソッド

		#region ヘッダ単位での挿入
		/// <summary>
		/// 挿入
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="name">名称</param>
		/// <param name="layoutPattern">レイアウトパターン</param>
		/// <param name="pattern">パターン番号</param>
		/// <param name="version">バージョン</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>処理行数</returns>
		public virtual int InsertHeader( 
			 object id
			 , object name
			 , object layoutPattern
			 , object pattern
			 , object version
			 , object updateTime
)
		{
			//コマンド文生成
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// Parameters follow s_ColumnsHeader in name and order. The values are typed object, so
			// callers can pass boxed numbers or DBNull.Value, and the DbType sets how each one is
			// sent.
			paramList.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			// Name is sent as a string with size 40.
			paramList.Add( DatabaseFactory.CreateParameter( "@Name", DbType.String, 40, name ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@LayoutPattern", DbType.Int16, layoutPattern ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Pattern", DbType.Int32, pattern ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Version", DbType.Int32, version ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			// Nothing in this method names a table, so it must be called on an instance
			// constructed for CashFlowHeader. The result is the count returned by ExecuteCommand.
			return base.ExecuteCommand( this.InsertCommand, paramList );

		}
		#endregion

		#region レイアウト単位での挿入
		/// <summary>
		/// 挿入
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="cashFlowHeaderId">キャッシュフロー見出しID</param>
		/// <param name="orderNumber">並び順</param>
		/// <param name="attributeType">属性</param>
		/// <param name="paperType">改行区分</param>
		/// <param name="groupCategory">グループ区分</param>
		/// <param name="groupType">グループ種類</param>
		/// <param name="drCrMode">貸借区分</param>
		/// <param name="displayItemType">表示項目</param>
		/// <param name="itemName">科目名</param>
		/// <param name="indent">インデント</param>
		/// <param name="layoutPattern">レイアウトパターン</param>
		/// <param name="followKmkDrCrMode">科目残高の貸借に合わせる</param>
		/// <param name="pattern">パターン</param>
		/// <param name="version">バージョン</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>処理行数</returns>
		public virtual int InsertLayout( 
			 object id
			 , object cashFlowHeaderId
			 , object orderNumber
			 , object attributeType
			 , object paperType
			 , object groupCategory
			 , object groupType
			 , object drCrMode
			 , object displayItemType
			 , object itemName
			 , object indent
			 , object layoutPattern
			 , object followKmkDrCrMode
			 , object pattern
			 , object version
			 , object updateTime
)
		{
			//コマンド文生成
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// These sixteen parameters mirror s_ColumnsLayout one for one. When a column is added
			// or removed, both lists have to change together.
			paramList.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@CashFlowHeaderId", DbType.Int32, cashFlowHeaderId ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@OrderNumber", DbType.Int32, orderNumber ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@AttributeType", DbType.Int32, attributeType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@PaperType", DbType.Int16, paperType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@GroupCategory", DbType.Int16, groupCategory ) );
			// GroupType is the only Int64 value in a layout row. PaperType, GroupCategory,
			// DrCrMode, DisplayItemType, Indent, LayoutPattern and FollowKmkDrCrMode are sent as
			// Int16, and the remaining ids and numbers as Int32.
			paramList.Add( DatabaseFactory.CreateParameter( "@GroupType", DbType.Int64, groupType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@DrCrMode", DbType.Int16, drCrMode ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@DisplayItemType", DbType.Int16, displayItemType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@ItemName", DbType.String, 40, itemName ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Indent", DbType.Int16, indent ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@LayoutPattern", DbType.Int16, layoutPattern ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@FollowKmkDrCrMode", DbType.Int16, followKmkDrCrMode ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Pattern", DbType.Int32, pattern ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Version", DbType.Int32, version ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			// This works only on an instance built for CashFlowLayout, because the statement comes
			// from the instance and not from the method.
			return base.ExecuteCommand( this.InsertCommand, paramList );

		}
		#endregion

		#region 加工単位での挿入
		/// <summary>
		/// 挿入
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="cashFlowHeaderId">キャッシュフロー見出しID</param>
		/// <param name="cashFlowLayoutId">キャッシュフローレイアウトID</param>
		/// <param name="orderNumber">並び順</param>
		/// <param name="editItemType">編集項目</param>
		/// <param name="itemName">科目名</param>
		/// <param name="insertPositionKmkId">挿入位置科目ID</param>
		/// <param name="insertPositionHojoId">挿入位置補助ID</param>
		/// <returns>処理行数</returns>
		public virtual int InsertEdit( 
			 object id
			 , object cashFlowHeaderId
			 , object cashFlowLayoutId
			 , object orderNumber
			 , object editItemType
			 , object itemName
			 , object insertPositionKmkId
			 , object insertPositionHojoId
)
		{
			//コマンド文生成
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// These parameters mirror the eight entries of s_ColumnsEdit. Edit rows carry no
			// Pattern, Version or UpdateTime.
			paramList.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@CashFlowHeaderId", DbType.Int32, cashFlowHeaderId ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@CashFlowLayoutId", DbType.Int32, cashFlowLayoutId ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@OrderNumber", DbType.Int32, orderNumber ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@EditItemType", DbType.Int16, editItemType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@ItemName", DbType.String, 40, itemName ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@InsertPositionKmkId", DbType.Int32, insertPositionKmkId ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@InsertPositionHojoId", DbType.Int32, insertPositionHojoId ) );

			// This works only on an instance built for CashFlowEdit.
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
		/// <param name="layoutPattern">レイアウトパターン</param>
		/// <param name="pattern">パターン番号</param>
		/// <param name="version">バージョン</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>処理行数</returns>
		public virtual int UpdateHeader( 
			 object id
			 , object name
			 , object layoutPattern
			 , object pattern
			 , object version
			 , object updateTime
)
		{
			//コマンド文生成
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// The parameter set is the same as InsertHeader's. Id, the single key, is sent
			// together with the new values.
			paramList.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Name", DbType.String, 40, name ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@LayoutPattern", DbType.Int16, layoutPattern ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Pattern", DbType.Int32, pattern ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Version", DbType.Int32, version ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			// This uses the instance's UpdateCommand, so the gateway must be bound to
			// CashFlowHeader.
			return base.ExecuteCommand( this.UpdateCommand, paramList );

		}
		#endregion


		#region 加工単位での更新
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="cashFlowHeaderId">キャッシュフロー見出しID</param>
		/// <param name="cashFlowLayoutId">キャッシュフローレイアウトID</param>
		/// <param name="orderNumber">並び順</param>
		/// <param name="editItemType">編集項目</param>
		/// <param name="itemName">科目名</param>
		/// <param name="insertPositionKmkId">挿入位置科目ID</param>
		/// <param name="insertPositionHojoId">挿入位置補助ID</param>
		/// <returns>処理行数</returns>
		public virtual int UpdateEdit( 
			 object id
			 , object cashFlowHeaderId
			 , object cashFlowLayoutId
			 , object orderNumber
			 , object editItemType
			 , object itemName
			 , object insertPositionKmkId
			 , object insertPositionHojoId
)
		{
			//コマンド文生成
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// The eight parameters are the same as in InsertEdit, matched to s_ColumnsEdit.
			paramList.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@CashFlowHeaderId", DbType.Int32, cashFlowHeaderId ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@CashFlowLayoutId", DbType.Int32, cashFlowLayoutId ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@OrderNumber", DbType.Int32, orderNumber ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@EditItemType", DbType.Int16, editItemType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@ItemName", DbType.String, 40, itemName ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@InsertPositionKmkId", DbType.Int32, insertPositionKmkId ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@InsertPositionHojoId", DbType.Int32, insertPositionHojoId ) );

			// This updates CashFlowEdit rows only when the instance was built for that table.
			return base.ExecuteCommand( this.UpdateCommand, paramList );

		}
		#endregion


		#endregion

		#region deleteメソッド

		#region 指定したIDで削除
		/// <summary>
		/// 指定したIDを削除
		/// </summary>
		/// <param name="Id">Id</param>
		/// <returns>処理行数</returns>		
		public virtual int DeleteEdit(int Id)
		{
			ArrayList paramList = new ArrayList();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", Id));

			// The DELETE text is written here rather than taken from the base class, and it
			// targets TableForArea. It removes the row with this Id from the instance's table, so
			// it removes edit rows only on a gateway built for CashFlowEdit.
			StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");
			return base.ExecuteCommand(query, paramList);
		}

        #endregion

        #region
        /// <summary>
        /// 指定したキャッシュフロー見出しIDと一致した全てのレコードを削除
        /// </summary>
        /// <param name="headerId">キャッシュフロー見出しID</param>
        /// <returns>処理行数</returns>
        public virtual int  DeleteHeadersEdit(int headerId)
        {
            ArrayList paramList = new ArrayList();
            // The header id is bound under the name @Id, which the WHERE clause below compares
            // with CashFlowHeaderId.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", headerId));
            // This removes every row whose CashFlowHeaderId equals headerId; for example, headerId
            // 3 clears all edit rows of header 3. The table comes from TableForArea, so the
            // instance must be bound to CashFlowEdit.
            StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE CashFlowHeaderId = @Id ");
            return base.ExecuteCommand(query, paramList);
        }

        /// <summary>
        /// 指定したキャッシュフロー見出しIDと一致した全てのレコードを削除
        /// </summary>
        /// <param name="headerId">キャッシュフロー見出しID</param>
        /// <returns>処理行数</returns>
        public virtual int DeleteHeadersLayout(int headerId)
        {
            ArrayList paramList = new ArrayList();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", headerId));
            // The statement text is identical to DeleteHeadersEdit's. The two differ only in the
            // instance they are called on, which here is one bound to CashFlowLayout.
            StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE CashFlowHeaderId = @Id ");
            return base.ExecuteCommand(query, paramList);
        }

        #endregion

        #region 全削除

        /// <summary>
        /// 全てのレコードを削除
        /// </summary>
        /// <returns>処理行数</returns>
        public virtual int DeleteAll()
        {
            // The three deletes below name their tables outright, so DeleteAll clears all three
            // tables whatever table this instance was constructed with.
            int res = 0;

            // Edit rows carry CashFlowHeaderId and CashFlowLayoutId, and layout rows carry
            // CashFlowHeaderId. Rows are therefore removed from the dependent tables first and
            // from CashFlowHeader last.
            res += DeleteCashFlowEdit();
            res += DeleteCashFlowLayout();
            res += DeleteCashFlowHeader();

            // This is the sum of the three row counts; for example, 5 edit rows + 12 layout rows +
            // 2 header rows gives 19. Each delete runs as a separate ExecuteCommand call.
            return res;

        }

        /// <summary>
        /// 全てのレコードを削除
        /// </summary>
        /// <returns>処理行数</returns>
        public virtual int DeleteCashFlowEdit()
        {
            // The parameter list is empty because the statement has no placeholders.
            ArrayList paramList = new ArrayList();

            // With no WHERE clause and a fixed table name, every CashFlowEdit row is removed
            // regardless of the instance's table.
            StringBuilder query = new StringBuilder("DELETE FROM CashFlowEdit");
            return base.ExecuteCommand(query, paramList);
        }

        /// <summary>
        /// 全てのレコードを削除
        /// </summary>
        /// <returns>処理行数</returns>
        public virtual int DeleteCashFlowLayout()
        {
            ArrayList paramList = new ArrayList();

            // Every CashFlowLayout row is removed. This runs after the edit rows are gone when
            // called from DeleteAll.
            StringBuilder query = new StringBuilder("DELETE FROM CashFlowLayout");
            return base.ExecuteCommand(query, paramList);
        }

        /// <summary>
        /// 全てのレコードを削除
        /// </summary>
        /// <returns>処理行数</returns>
        public virtual int DeleteCashFlowHeader()
        {
            ArrayList paramList = new ArrayList();

            // Every CashFlowHeader row is removed. In DeleteAll this is the last step, after the
            // edit and layout rows that carry header ids.
            StringBuilder query = new StringBuilder("DELETE FROM CashFlowHeader");
            return base.ExecuteCommand(query, paramList);
        }
 
 		#endregion
		#endregion
	}
}
