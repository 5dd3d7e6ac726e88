/*
 * Reads and writes rows of the DealRemSetting table, or of a table named at construction, keyed on
 * the single Id column. Select, Insert and Update bind typed parameters named after the columns
 * and pass them to the base SelectByKeysQuery, InsertCommand and UpdateCommand. Delete and
 * DeleteAll write their own SQL against TableForArea. DeleteAll empties the table with one
 * TRUNCATE TABLE statement, while Delete removes only the row whose Id matches.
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
	/// DealRemSettingのデータアクセスクラス群 (自動生成)
	/// </summary>
	internal class DealRemSettingGateway :
	   TORMETO.BaseFramework.DB.TableGateway
	{
		/// <summary>テーブル名</summary>
		private string m_Table = "DealRemSetting";

		/// <summary>テーブル名</summary>
		protected override string Table { get { return m_Table; } }

		/// <summary>主キー</summary>
		private static string[] s_Keys = new string[] { "Id" };

		/// <summary>主キー</summary>
		protected override string[] Keys { get { return s_Keys; } }

		/// <summary>
		/// DBカラム群(全部)
		/// </summary>
		private static string[] s_Columns = new string[] { "Id", "Priority", "ItemType", "DealItemSettingNumber", "Text", "UpdateTime" };

		/// <summary>
		/// DBカラム群(取得されるべきカラム)
		/// </summary>
		protected override string[] Columns { get { return s_Columns; } }


		#region 新メソッド

		/// <summary>
		/// 全削除
		/// </summary>
		/// <returns></returns>
		public virtual int DeleteAll()
		{
			// パラメータ無し
			List<IDbDataParameter> dbParams = new List<IDbDataParameter>();

			// SQLの実行
			StringBuilder sb = new StringBuilder( "TRUNCATE TABLE " + this.TableForArea );
			// TRUNCATE TABLE takes no WHERE clause and removes every row, so this method cannot be
			// limited to some settings. ExecuteCommand is called with a parameter list even though
			// there is nothing to bind.
			return this.ExecuteCommand( sb, dbParams );
		}
		#endregion



		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public DealRemSettingGateway()
			: base()
		{ }

		/// <summary>
		/// テーブル名を指定して、コンストラクタ。
		/// </summary>
		/// <param name="table"></param>
		public DealRemSettingGateway( string table )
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
			// Only @Id is bound, matching the single entry in s_Keys. The returned IDataReader is
			// handed to the caller, who has to read it and close or dispose it.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );

			// 取得
			return this.ExecuteReader( this.SelectByKeysQuery, dbParams );
		}

		/// <summary>
		/// 挿入
		/// </summary>
		/// <param name="id"></param>
		/// <param name="priority"></param>
		/// <param name="itemType"></param>
		/// <param name="dealItemSettingNumber"></param>
		/// <param name="text"></param>
		/// <param name="updateTime"></param>
		/// <returns></returns>
		public virtual int Insert( object id, object priority, object itemType, object dealItemSettingNumber, object text, object updateTime )
		{
			// パラメータ設定
			List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
			// The order follows s_Columns: Id first, UpdateTime last.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Priority", System.Data.DbType.Int32, priority ) );
			// ItemType is Int16, while Priority and DealItemSettingNumber are Int32.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@ItemType", System.Data.DbType.Int16, itemType ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DealItemSettingNumber", System.Data.DbType.Int32, dealItemSettingNumber ) );
			// Text is a String parameter of size 256.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Text", System.Data.DbType.String, 256, text ) );
			// UpdateTime comes from the caller; nothing here fills in the current time.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@UpdateTime", System.Data.DbType.DateTime, updateTime ) );

			// 挿入
			return this.ExecuteCommand( this.InsertCommand, dbParams );
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="id"></param>
		/// <param name="priority"></param>
		/// <param name="itemType"></param>
		/// <param name="dealItemSettingNumber"></param>
		/// <param name="text"></param>
		/// <param name="updateTime"></param>
		/// <returns></returns>
		public virtual int Update( object id, object priority, object itemType, object dealItemSettingNumber, object text, object updateTime )
		{
			// パラメータ設定
			List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
			// These are the same six parameters as in Insert. Update adds no WHERE clause of its
			// own, unlike DealReceivedJournalLogGateway.Update, so choosing the row is left to the
			// base UpdateCommand, which has Id as its only key.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Priority", System.Data.DbType.Int32, priority ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@ItemType", System.Data.DbType.Int16, itemType ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@DealItemSettingNumber", System.Data.DbType.Int32, dealItemSettingNumber ) );
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Text", System.Data.DbType.String, 256, text ) );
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
			// Delete takes the id as int, not object, so a null id cannot be passed in.
			dbParams.Add( TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter( "@Id", System.Data.DbType.Int32, id ) );

			// 削除
			StringBuilder sb = new StringBuilder( "DELETE FROM " + this.TableForArea + " WHERE Id = @Id " );
			// The WHERE clause limits the delete to the row with this Id; if no row has it,
			// nothing is removed.
			return this.ExecuteCommand( sb, dbParams );
		}

	}
}
