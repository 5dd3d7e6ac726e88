/*
 * Reads and writes rows of the KmkAttributeGroup table, each identified by its Int64 GroupType,
 * through a TableGateway subclass. An instance starts bound to KmkAttributeGroup and can be given
 * another non-empty name, but Columns and Keys stay the same for any name. Select, Insert and
 * Update pass typed parameters to the base SelectByKeysQuery, InsertCommand and UpdateCommand.
 * Delete writes its own DELETE against TableForArea.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 
	/// <para>管 理 番 号　：　20131001-00000000-B</para>
	/// <para>修 正 日　：　2013/10/01</para>
	/// <para>修　正　内　容　：　新規追加</para>
	/// 
	/// </summary>
	class KmkAttributeGroupGateway : TableGateway
	{
		#region TableName

		/// <summary>
		/// The field starts with the table name, so an instance from the default constructor is
		/// already bound. A non-empty name passed to the other constructor replaces it.
		/// </summary>
		private string m_Table = "KmkAttributeGroup";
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
		private static string[] s_Columns = new string[]
			{
				  "GroupType"
				, "OutputOrder"
				, "ProductType"
				, "Name"
				, "Rank"
				, "CalculationType"
				, "UseKmkFilter"
				, "Pattern"
				, "Version"
				, "UpdateTime"
			};

		/// <summary>
		/// Columnsプロパティ
		/// </summary>
        protected override string[] Columns
		{
			get
			{
				// The same list is returned for any table name, with no switch. A table given
				// through the constructor must therefore have these same ten columns.
				return s_Columns;
			}		

		}
		#endregion

		#region Constructor
		/// <summary>
		/// デフォルトのコンストラクタ
		/// </summary>
		public KmkAttributeGroupGateway() : base()
		{

		}

		/// <summary>
		/// テーブル指定付きのコンストラクタ
		/// </summary>
		/// <param name="table">所属テーブル</param>
		public KmkAttributeGroupGateway( string table ) : base()
		{
			// A null or empty name keeps the initial KmkAttributeGroup.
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
				"GroupType"
			};
                
		/// <summary>
		/// Keysプロパティ
		/// </summary>
        protected override string[] Keys
		{
			get
			{
				// GroupType, not an Id, is the key, so Select, Update and Delete all identify a
				// row by it.
				return s_Keys;
			}

		}
		#endregion

		#region Selectメソッド

		#region 指定した条件に合致したデータを取得

		/// <summary>
		/// 指定した条件に合致したデータを取得
		/// </summary>
		/// <param name="groupType">科目属性グループ</param>
		/// <returns>IDataReader</returns>
		public virtual System.Data.IDataReader Select( long groupType )
		{
			//パラメータ設定
			List<System.Data.IDbDataParameter> paramList = new List<System.Data.IDbDataParameter>();
			// The value is typed Int64 to match the long key, and the name @GroupType lines up
			// with the key column in s_Keys.
			paramList.Add( DatabaseFactory.CreateParameter( "@GroupType", System.Data.DbType.Int64, groupType ) );

			return base.ExecuteReader( this.SelectByKeysQuery, paramList );
		}
		#endregion
		#endregion

		#region Insertメソッド

		#region 挿入
		/// <summary>
		/// 挿入
		/// </summary>
		/// <param name="groupType">科目属性グループ</param>
		/// <param name="outputOrder">出力順</param>
		/// <param name="productType">商品</param>
		/// <param name="name">名称</param>
		/// <param name="rank">ランク</param>
		/// <param name="calculationType">集計種別</param>
		/// <param name="useKmkFilter">科目フィルタ使用</param>
		/// <param name="pattern">パターン</param>
		/// <param name="version">バージョン</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>処理行数</returns>
		public virtual int Insert( 
			 object groupType
			 , object outputOrder
			 , object productType
			 , object name
			 , object rank
			 , object calculationType
			 , object useKmkFilter
			 , object pattern
			 , object version
			 , object updateTime
)
		{
			//コマンド文生成
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// Parameters follow s_Columns in order. GroupType, OutputOrder and CalculationType are
			// sent as Int64; ProductType, Rank and UseKmkFilter as Int16.
			paramList.Add( DatabaseFactory.CreateParameter( "@GroupType", DbType.Int64, groupType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@OutputOrder", DbType.Int64, outputOrder ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@ProductType", DbType.Int16, productType ) );
			// Name is sized 28 here, against 40 for the names in the pattern gateways.
			paramList.Add( DatabaseFactory.CreateParameter( "@Name", DbType.String, 28, name ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Rank", DbType.Int16, rank ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@CalculationType", DbType.Int64, calculationType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@UseKmkFilter", DbType.Int16, useKmkFilter ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Pattern", DbType.Int32, pattern ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Version", DbType.Int32, version ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			// The result is the count returned by ExecuteCommand for the insert.
			return base.ExecuteCommand( this.InsertCommand, paramList );

		}
		#endregion

		#endregion

		#region Updateメソッド

		#region 更新
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="groupType">科目属性グループ</param>
		/// <param name="outputOrder">出力順</param>
		/// <param name="productType">商品</param>
		/// <param name="name">名称</param>
		/// <param name="rank">ランク</param>
		/// <param name="calculationType">集計種別</param>
		/// <param name="useKmkFilter">科目フィルタ使用</param>
		/// <param name="pattern">パターン</param>
		/// <param name="version">バージョン</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>処理行数</returns>
		public virtual int Update( 
			 object groupType
			 , object outputOrder
			 , object productType
			 , object name
			 , object rank
			 , object calculationType
			 , object useKmkFilter
			 , object pattern
			 , object version
			 , object updateTime
)
		{
			//コマンド文生成
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// The parameters are the same as Insert's, and GroupType also serves as the key that
			// picks the row to update.
			paramList.Add( DatabaseFactory.CreateParameter( "@GroupType", DbType.Int64, groupType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@OutputOrder", DbType.Int64, outputOrder ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@ProductType", DbType.Int16, productType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Name", DbType.String, 28, name ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Rank", DbType.Int16, rank ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@CalculationType", DbType.Int64, calculationType ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@UseKmkFilter", DbType.Int16, useKmkFilter ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Pattern", DbType.Int32, pattern ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Version", DbType.Int32, version ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			// The update statement comes from the instance, so the row is looked up in the bound
			// table.
			return base.ExecuteCommand( this.UpdateCommand, paramList );

		}
		#endregion

		#endregion

		#region deleteメソッド

		#region 指定した科目属性グループで削除
		/// <summary>
		/// 指定した科目属性グループ削除
		/// </summary>
		/// <param name="groupType">科目属性グループ</param>
		/// <returns>処理行数</returns>
		public virtual int Delete( long groupType )
		{
			List<System.Data.IDbDataParameter> paramList = new List<System.Data.IDbDataParameter>();
			paramList.Add( DatabaseFactory.CreateParameter( "@GroupType", System.Data.DbType.Int64, groupType ) );

			// Table and key column are written out here instead of coming from a base delete
			// statement. For example, groupType 7 removes the row whose GroupType is 7 from the
			// bound table.
			StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE GroupType = @GroupType ");
			return base.ExecuteCommand(query, paramList);
		}

		#endregion
		#endregion
	}
}
