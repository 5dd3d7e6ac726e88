using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 
	/// <para>修 正 日　：　2014/05/19</para>
	/// <para>管 理 番 号　：　20140330-00000023</para>
	/// <para>修　正　内　容　：　使用件数</para>
	/// 
	/// <para>修 正 日　：　2014/05/26</para>
	/// <para>管 理 番 号　：　10.1.0.2</para>
	/// <para>修　正　内　容　：　TableForAreaの対応</para>
	/// 
	/// <para>修 正 日　：　2014/06/12</para>
	/// <para>管 理 番 号　：　NWT0000_20140611_016</para>
	/// 
	/// </summary>
	class ListConditionGateway : TableGateway
	{
		#region TableName

		/// <summary>
		/// Defaults to "ListCondition"; the table-taking constructor only overrides it with a
		/// non-empty name.
		/// </summary>
		private string m_Table = "ListCondition";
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
				"Id"
				, "Type"
				, "Name"
				, "Count"
				, "UpdateTime"
			};

		/// <summary>
		/// Columnsプロパティ
		/// </summary>
        protected override string[] Columns
		{
			get
			{
				return s_Columns;
			}		

		}
		#endregion

		#region Constructor
		/// <summary>
		/// デフォルトのコンストラクタ
		/// </summary>
		public ListConditionGateway() : base()
		{

		}

		/// <summary>
		/// テーブル指定付きのコンストラクタ
		/// </summary>
		/// <param name="table">所属テーブル</param>
		public ListConditionGateway( string table ) : base()
		{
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
				// Id is the only key column.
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
			List<System.Data.IDbDataParameter> paramList = new List<System.Data.IDbDataParameter>();
			paramList.Add( DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );

			return base.ExecuteReader( this.SelectByKeysQuery, paramList );
		}
		#endregion
		#endregion

		#region Insertメソッド

		#region 挿入
		/// <summary>
		/// 挿入
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="type">リスト条件タイプ</param>
		/// <param name="name">名称</param>
		/// <param name="count">使用件数</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>処理行数</returns>
		public virtual int Insert( 
			 object id
			 , object type
			 , object name
			 , object count
			 , object updateTime
)
		{
			//コマンド文生成
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			paramList.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Type", DbType.Int16, type ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Name", DbType.String, 40, name ) );
			// Count holds the usage count as a 32-bit integer.
			paramList.Add( DatabaseFactory.CreateParameter( "@Count", DbType.Int32, count ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			return base.ExecuteCommand( this.InsertCommand, paramList );

		}
		#endregion

		#endregion

		#region Updateメソッド

		#region 更新
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="type">リスト条件タイプ</param>
		/// <param name="name">名称</param>
		/// <param name="count">使用件数</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>処理行数</returns>
		public virtual int Update( 
			 object id
			 , object type
			 , object name
			 , object count
			 , object updateTime
)
		{
			//コマンド文生成
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			paramList.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, id ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Type", DbType.Int16, type ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Name", DbType.String, 40, name ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@Count", DbType.Int32, count ) );
			paramList.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, updateTime ) );

			// Every non-key column is overwritten, so callers must pass the current Count to keep
			// it unchanged.
			return base.ExecuteCommand( this.UpdateCommand, paramList );

		}
		#endregion

		#endregion

		#region deleteメソッド

		#region 指定したIDで削除
		/// <summary>
		/// 指定したID削除
		/// </summary>
		/// <param name="id">Id</param>
		/// <returns>処理行数</returns>
		public virtual int Delete( int id )
		{
			List<System.Data.IDbDataParameter> paramList = new List<System.Data.IDbDataParameter>();
			paramList.Add( DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );

			// Deletes through TableForArea and matches on Id; zero is returned when no row has
			// that Id.
			StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");
			return base.ExecuteCommand(query, paramList);
		}


		#endregion
		#endregion
	}
}
