/*
 * Stores EDocLink rows, each tying an Id to a LinkType, LinkId, URL and LinkDetailId, in the
 * EDocLink table or in a table named at construction. Select, Insert, Update and Delete bind typed
 * parameters and run through the TableGateway base, keyed on Id. ChangeLinkDetailId rewrites only
 * LinkDetailId and UpdateTime for one row. It builds its own UPDATE statement and runs it on a new
 * Database object instead of the gateway's ExecuteCommand.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Kaikei.BusinessEntity;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DB.Utility;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// EDocLinkのデータアクセスクラス群 (自動生成)
	/// </summary>
	internal class EDocLinkGateway :
	   TORMETO.BaseFramework.DB.TableGateway
	{
		/// <summary>テーブル名</summary>
		private string m_Table = "EDocLink";
		/// <summary>
		/// The new modifier hides an inherited member named TableName. This constant keeps the
		/// default name even after a constructor has replaced m_Table, so it can differ from Table.
		/// </summary>
		public new const string TableName = "EDocLink";
		public const int URLMaxLength = 4000;

		/// <summary>テーブル名</summary>
		protected override string Table { get { return m_Table; } }

		/// <summary>主キー</summary>
		private static string[] s_Keys = new string[] { "Id" };

		/// <summary>主キー</summary>
		protected override string[] Keys { get { return s_Keys; } }

		/// <summary>
		/// DBカラム群(全部)
		/// </summary>
		private static string[] s_Columns = new string[] { "Id", "LinkType", "LinkId", "URL", "UpdateTime", "LinkDetailId" };

		/// <summary>
		/// DBカラム群(取得されるべきカラム)
		/// </summary>
		protected override string[] Columns { get { return s_Columns; } }


		#region 新メソッド

		/// <summary>
		/// リンク明細IDの変更
		/// </summary>
		public virtual int ChangeLinkDetailId( BEEDocLink eDocLink )
		{
			#region SQL作成
			// This statement names the table through TableForArea, so it follows a table name
			// passed to the constructor.
			StringBuilder sbSql = new StringBuilder();

			// UPDATE文
			sbSql.Append( "UPDATE " + this.TableForArea + " " );

			// SET：リンク明細IDと更新日時
			sbSql.Append( "SET " );
			// Only these two columns are set, so LinkType, LinkId and URL keep their stored
			// values.
			sbSql.Append( "LinkDetailId = @LinkDetailId, " );
			sbSql.Append( "UpdateTime = @UpdateTime " );

			// WHERE：リンクID
			sbSql.Append( "WHERE Id = @Id" );
			#endregion

			// eDocLink must not be null, because its properties are read directly while the
			// parameters are built.
			List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
			// LinkDetailId and UpdateTime go through ToDBInt and ToDBDateTime, while Id on the
			// line after is passed as it is.
			dbParams.Add( DatabaseFactory.CreateParameter( "@LinkDetailId", DbType.Int32, ToDBInt( eDocLink.LinkDetailId ) ) );
			dbParams.Add( DatabaseFactory.CreateParameter( "@UpdateTime", DbType.DateTime, ToDBDateTime( eDocLink.UpdateTime ) ) );
			// Id picks the row; if no row has this Id, the statement changes nothing.
			dbParams.Add( DatabaseFactory.CreateParameter( "@Id", DbType.Int32, eDocLink.Id ) );

			// A new Database runs the SQL text with the parameter list copied to an array, rather
			// than going through this gateway's ExecuteCommand as the other methods do. Its int
			// result is returned unchanged.
			Database db = new Database();
			return db.ExecuteCommand( sbSql.ToString(), dbParams.ToArray() );
		}

		#endregion



		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public EDocLinkGateway()
			: base()
		{ }

		/// <summary>
		/// テーブル名を指定して、コンストラクタ。
		/// </summary>
		/// <param name="table"></param>
		public EDocLinkGateway( string table )
			: base()
		{
			// 引数が指定された場合は名称を差し替える
			if ( string.IsNullOrEmpty( table ) == false ) m_Table = table;
		}


		/// <summary>
		/// 指定されたキーでレコードを取得
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public virtual IDataReader Select( int id )
		{
			// パラメータ設定
			List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
			// Binds the single key Id for the base key lookup.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );

			// 取得
			return this.ExecuteReader( this.SelectByKeysQuery, dbParams );
		}

		/// <summary>
		/// 挿入
		/// </summary>
		/// <param name="id"></param>
		/// <param name="linkType"></param>
		/// <param name="linkId"></param>
		/// <param name="uRL"></param>
		/// <param name="updateTime"></param>
		/// <param name="linkDetailId"></param>
		/// <returns></returns>
		public virtual int Insert( object id, object linkType, object linkId, object uRL, object updateTime, object linkDetailId )
		{
			// パラメータ設定
			List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
			// The order follows s_Columns, with LinkDetailId last.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@LinkType", System.Data.DbType.Int16, linkType ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@LinkId", System.Data.DbType.Int32, linkId ) );
			// URL is a String parameter of size 4000, the same number held in URLMaxLength.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@URL", System.Data.DbType.String, 4000, uRL ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@UpdateTime", System.Data.DbType.DateTime, updateTime ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@LinkDetailId", System.Data.DbType.Int32, linkDetailId ) );

			// 挿入
			return this.ExecuteCommand( this.InsertCommand, dbParams );
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="id"></param>
		/// <param name="linkType"></param>
		/// <param name="linkId"></param>
		/// <param name="uRL"></param>
		/// <param name="updateTime"></param>
		/// <param name="linkDetailId"></param>
		/// <returns></returns>
		public virtual int Update( object id, object linkType, object linkId, object uRL, object updateTime, object linkDetailId )
		{
			// パラメータ設定
			List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
			// These are the same parameters as in Insert. Unlike ChangeLinkDetailId, this writes
			// every column, so changing only LinkDetailId and UpdateTime is done by that method.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@LinkType", System.Data.DbType.Int16, linkType ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@LinkId", System.Data.DbType.Int32, linkId ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@URL", System.Data.DbType.String, 4000, uRL ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@UpdateTime", System.Data.DbType.DateTime, updateTime ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@LinkDetailId", System.Data.DbType.Int32, linkDetailId ) );

			// 更新
			return this.ExecuteCommand( this.UpdateCommand, dbParams );
		}

		/// <summary>
		/// 削除
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public virtual int Delete( int id )
		{
			// パラメータ設定
			List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
			// As in the other Delete methods, the id is an int rather than object.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );

			// 削除
			StringBuilder sb = new StringBuilder( "DELETE FROM " + this.TableForArea + " WHERE Id = @Id " );
			// Removes only the row with this Id; an Id with no row removes nothing.
			return this.ExecuteCommand( sb, dbParams );
		}

	}
}
