/*
 * Reads and writes the XMRelationalSetting table, whose name differs from the class name, or a
 * table named at construction. Each row holds an Id, an ExternalMasterType and an UpdateTime.
 * Select, Insert and Update bind those values and use the base key query and commands, keyed on
 * Id. Delete removes one row by Id with its own SQL.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Kaikei.BusinessEntity;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DB.Utility;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// ExternalMasterRelationalSettingのデータアクセスクラス群 (自動生成)
	/// </summary>
	internal class ExternalMasterRelationalSettingGateway :
	   TORMETO.BaseFramework.DB.TableGateway
	{
		/// <summary>テーブル名</summary>
		private string m_Table = "XMRelationalSetting";

		/// <summary>テーブル名</summary>
		protected override string Table { get { return m_Table; } }

		/// <summary>主キー</summary>
		private static string[] s_Keys = new string[] { "Id" };

		/// <summary>主キー</summary>
		protected override string[] Keys { get { return s_Keys; } }

		/// <summary>
		/// DBカラム群(全部)
		/// </summary>
		private static string[] s_Columns = new string[] { "Id", "ExternalMasterType", "UpdateTime" };

		/// <summary>
		/// DBカラム群(取得されるべきカラム)
		/// </summary>
		protected override string[] Columns { get { return s_Columns; } }




		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public ExternalMasterRelationalSettingGateway()
			: base()
		{ }

		/// <summary>
		/// テーブル名を指定して、コンストラクタ。
		/// </summary>
		/// <param name="table"></param>
		public ExternalMasterRelationalSettingGateway( string table )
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
			// Id is the only key in s_Keys, so it is the only parameter the base key query gets.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );

			// 取得
			return this.ExecuteReader( this.SelectByKeysQuery, dbParams );
		}

		/// <summary>
		/// 挿入
		/// </summary>
		/// <param name="id"></param>
		/// <param name="externalMasterType"></param>
		/// <param name="updateTime"></param>
		/// <returns></returns>
		public virtual int Insert( object id, object externalMasterType, object updateTime )
		{
			// パラメータ設定
			List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
			// Parameters follow s_Columns order: Id, ExternalMasterType, UpdateTime.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );
			// ExternalMasterType is sent as Int16, so values outside -32768 to 32767 cannot be
			// carried by this parameter.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@ExternalMasterType", System.Data.DbType.Int16, externalMasterType ) );
			// UpdateTime is supplied by the caller, not generated here.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@UpdateTime", System.Data.DbType.DateTime, updateTime ) );

			// 挿入
			return this.ExecuteCommand( this.InsertCommand, dbParams );
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="id"></param>
		/// <param name="externalMasterType"></param>
		/// <param name="updateTime"></param>
		/// <returns></returns>
		public virtual int Update( object id, object externalMasterType, object updateTime )
		{
			// パラメータ設定
			List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
			// These are the same three parameters as in Insert. No WHERE clause is added here, so
			// choosing the row comes from the base UpdateCommand and its Id key.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@ExternalMasterType", System.Data.DbType.Int16, externalMasterType ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@UpdateTime", System.Data.DbType.DateTime, updateTime ) );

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
			// The id is an int here, while Insert and Update take it as object.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );

			// 削除
			StringBuilder sb = new StringBuilder( "DELETE FROM " + this.TableForArea + " WHERE Id = @Id " );
			// Only the row whose Id equals @Id is deleted; if none matches, nothing is removed.
			return this.ExecuteCommand( sb, dbParams );
		}

	}
}
