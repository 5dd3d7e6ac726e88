/*
 * Keeps one row per application and add-in holding the size and hash of that add-in's package,
 * keyed the same way as the add-in information table. The static arrays feed the inherited
 * TableGateway through the Table, Columns and Keys overrides. Each public method binds @-prefixed
 * parameters named after the columns before running an inherited query or command. This gateway
 * does not store the package bytes themselves, only their length as a long and the hash as a
 * string.
 */
using System;
using System.Data;
using System.Collections.Generic;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// アドインの圧縮パッケージテーブル（データアクセスクラス）
	/// </summary>
	internal class Common_App_AddinScriptGateway : TORMETO.BaseFramework.DB.TableGateway
	{
		#region " メンバ "

		private static string s_Table = "Common_App_AddinScript";
		/// <summary>
		/// Four columns, which Insert and Update add as parameters in this order; PackageSize and
		/// PackageHash are the only non-key columns.
		/// </summary>
		private static string[] s_Columns = new string[] { "AppId", "AddinId", "PackageSize", "PackageHash" };
		/// <summary>
		/// Uses the same two-part key as the add-in information table, so a row here lines up with
		/// one add-in row by AppId and AddinId.
		/// </summary>
		private static string[] s_Keys = new string[] {	"AppId", "AddinId" };
		
		#endregion

		#region " プロパティ "

		/// <summary>対象テーブル名を取得する。</summary>
		/// <value>対象テーブル名</value>
		protected override string Table
		{
			get { return s_Table; }
		}

		/// <summary>対象フィールド名配列を取得する。</summary>
		/// <value>対象フィールド名配列</value>
		protected override string[] Columns
		{
			get { return s_Columns; }
		}

		/// <summary>対象テーブルの主キーのフィールド名配列を取得する。</summary>
		/// <value>対象テーブルの主キーのフィールド名配列</value>
		/// <remarks>派生クラスで実装すること。</remarks>
		protected override string[] Keys
		{
			get { return s_Keys; }
		}
		#endregion
	
		#region " 指定した主キーのデータを選択(Select)する "
	
        /// <summary>
        /// テーブルのレコードを主キー指定で取得し、IDataReaderで返す。
        /// </summary>
        /// <param name="AppId">アプリケーションID</param>
		/// <param name="AddinId">アドインID</param>
        public virtual IDataReader Select(string AppId, string AddinId)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    // The widths 10 and 32 are repeated in every method, so a change to a column width
		    // must be made in each call.
		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
			return ExecuteReader(base.SelectByKeysQuery,paramList);
		}
	
		#endregion
	
		#region " テーブルデータを挿入(INSERT)する "
	
		/// <summary>
		/// テーブルにデータレコードを挿入する。
		/// </summary>
		/// <param name="AppId">アプリケーションID</param>
		/// <param name="AddinId">アドインID</param>
		/// <param name="PackageSize">圧縮パッケージファイルのサイズ</param>
		/// <param name="PackageHash">圧縮パッケージファイルのハッシュ値</param>
		public virtual int Insert(string AppId, string AddinId,long PackageSize, string PackageHash)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
		    // PackageSize is bound as Int64, so sizes above the Int32 range pass through without
		    // truncation.
		    paramList.Add(DatabaseFactory.CreateParameter("@PackageSize",DbType.Int64,PackageSize));
		    // The hash string is declared with size 40 and is handed to the parameter as given,
		    // with no check of its length or format here.
		    paramList.Add(DatabaseFactory.CreateParameter("@PackageHash",DbType.String,40,PackageHash));
			return ExecuteCommand(base.InsertCommand,paramList);
		}
	
		#endregion
	
		#region " テーブルデータを更新する "
	
		/// <summary>
        /// テーブルのデータレコードを更新する。
        /// </summary>
		/// <param name="AppId">アプリケーションID</param>
		/// <param name="AddinId">アドインID</param>
		/// <param name="PackageSize">圧縮パッケージファイルのサイズ</param>
		/// <param name="PackageHash">圧縮パッケージファイルのハッシュ値</param>
		public virtual int Update(string AppId, string AddinId,long PackageSize, string PackageHash)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
		    paramList.Add(DatabaseFactory.CreateParameter("@PackageSize",DbType.Int64,PackageSize));
		    paramList.Add(DatabaseFactory.CreateParameter("@PackageHash",DbType.String,40,PackageHash));
			// The int from ExecuteCommand is returned as is, so an Update that matches no row is
			// not reported here.
			return ExecuteCommand(base.UpdateCommand,paramList);
		}
	
		#endregion
	
		#region " 指定したキーに一致するデータを削除(DELETE)する "

		/// <summary>
		/// 指定したキーに一致するデータを削除する。
        /// </summary>
		/// <param name="AppId">アプリケーションID</param>
		/// <param name="AddinId">アドインID</param>
		public virtual int Delete(string AppId, string AddinId)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
			return ExecuteCommand(base.DeleteCommand,paramList);
		}
	
		#endregion

		#region " 指定した第一キーに一致するデータを削除(DELETE)する "

        /// <summary>
		/// 指定した第一キーに一致するデータを削除する。
        /// </summary>
		/// <param name="AppId">アプリケーションID</param>
		public virtual int Delete(string AppId)
        {
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
			// Only @AppId is bound, so the command can filter on nothing but the application and
			// reaches the rows of every add-in under it.
			return ExecuteCommand(base.DeleteByFirstKeyCommand,paramList);
		}

		#endregion

		#region " テーブルの全データを削除する "
	
		/// <summary>
        /// テーブルの全データを削除する。
		/// </summary>
		public virtual int Delete()
		{
			// No parameters are bound, so nothing here limits the inherited DeleteAllCommand to a
			// subset of rows.
			return ExecuteCommand(base.DeleteAllCommand);
		}

		#endregion
	}
}
