/*
 * Stores one information row per application and add-in pair, holding a name, version strings,
 * five reserve fields, an update timestamp, an integer install date and a status code. The static
 * table, column and key arrays feed the inherited TableGateway through the three overrides. Each
 * public method turns its arguments into @-prefixed parameters before calling ExecuteReader or
 * ExecuteCommand on an inherited query. Insert and Update take the full thirteen-column row, so a
 * caller changing one field must still supply every other value.
 */
using System;
using System.Data;
using System.Collections.Generic;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// アドインの情報テーブル（データアクセスクラス）
	/// </summary>
	internal class Common_App_AddinInfoGateway : TORMETO.BaseFramework.DB.TableGateway
	{
		#region " メンバ "

		private static string s_Table = "Common_App_AddinInfo";
		/// <summary>
		/// Thirteen columns in the same order as the parameters Insert and Update add; a new column
		/// needs an entry here and a parameter in both methods.
		/// </summary>
		private static string[] s_Columns = new string[] {	"AppId",	"AddinId",	"Name",	"Version",	"DataVersion",	"Reserve1",	"Reserve2",	"Reserve3",	"Reserve4",	"Reserve5",	"UpdateTime",	"InstallDate"	,	"Status"	};
		/// <summary>
		/// The keys are the first two columns, AppId and AddinId, which Select and the two-argument
		/// Delete bind.
		/// </summary>
		private static string[] s_Keys = new string[] {	"AppId",	"AddinId"	};
		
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

		    // AppId is declared with size 10 and AddinId with size 32 in every method of this
		    // class, as in the other add-in gateways; a width change must be repeated in each
		    // call.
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
		/// <param name="Version">アドインバージョン</param>
		/// <param name="Name">アドイン名</param>
		/// <param name="Reserve1">予約項目1</param>
		/// <param name="Reserve2">予約項目2</param>
		/// <param name="Reserve3">予約項目3</param>
		/// <param name="Reserve4">予約項目4</param>
		/// <param name="Reserve5">予約項目5</param>
		/// <param name="UpdateTime">更新日時</param>
		/// <param name="Status">アドインステータス</param>
		public virtual int Insert(string AppId, string AddinId, Object Name, string Version, Object DataVersion, Object Reserve1, Object Reserve2, Object Reserve3, Object Reserve4, Object Reserve5, DateTime UpdateTime,Int32 InstallDate,short Status)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
		    // Name, DataVersion and the reserve fields arrive as Object rather than string, so the
		    // caller decides what value is bound while the declared type stays String.
		    paramList.Add(DatabaseFactory.CreateParameter("@Name",DbType.String,256,Name));
		    // Version is a string and DataVersion an Object, although both are bound as String
		    // with width 20.
		    paramList.Add(DatabaseFactory.CreateParameter("@Version",DbType.String,20,Version));
		    paramList.Add(DatabaseFactory.CreateParameter("@DataVersion",DbType.String,20,DataVersion));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve1",DbType.String,128,Reserve1));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve2",DbType.String,128,Reserve2));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve3",DbType.String,128,Reserve3));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve4",DbType.String,128,Reserve4));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve5",DbType.String,128,Reserve5));
		    // UpdateTime is taken from the caller and not stamped here, so a caller that wants the
		    // current time must pass it.
		    paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime",DbType.DateTime,UpdateTime));
		    // InstallDate is passed through as an Int32 and is not converted to or from a date
		    // type here.
		    paramList.Add(DatabaseFactory.CreateParameter("@InstallDate",DbType.Int32,InstallDate));
		    paramList.Add(DatabaseFactory.CreateParameter("@Status",DbType.Int16,Status));
			// The int from ExecuteCommand is returned without checking, so a failed or duplicate
			// insert is left to the inherited method and the database to report.
			return ExecuteCommand(base.InsertCommand,paramList);
		}
	
		#endregion
	
		#region " テーブルデータを更新する "
	
		/// <summary>
        /// テーブルのデータレコードを更新する。
        /// </summary>
		/// <param name="AppId">アプリケーションID</param>
		/// <param name="AddinId">アドインID</param>
		/// <param name="Version">アドインバージョン</param>
		/// <param name="Name">アドイン名</param>
		/// <param name="Reserve1">予約項目1</param>
		/// <param name="Reserve2">予約項目2</param>
		/// <param name="Reserve3">予約項目3</param>
		/// <param name="Reserve4">予約項目4</param>
		/// <param name="Reserve5">予約項目5</param>
		/// <param name="UpdateTime">更新日時</param>
		/// <param name="Status">アドインステータス</param>
		public virtual int Update(string AppId, string AddinId, Object Name, string Version, Object DataVersion, Object Reserve1, Object Reserve2, Object Reserve3, Object Reserve4, Object Reserve5, DateTime UpdateTime,Int32 InstallDate,short Status)
		{
			// Update rebuilds the full parameter list exactly as Insert does; keep both lists in
			// step when changing columns.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
		    paramList.Add(DatabaseFactory.CreateParameter("@Name",DbType.String,256,Name));
		    paramList.Add(DatabaseFactory.CreateParameter("@Version",DbType.String,20,Version));
		    paramList.Add(DatabaseFactory.CreateParameter("@DataVersion",DbType.String,20,DataVersion));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve1",DbType.String,128,Reserve1));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve2",DbType.String,128,Reserve2));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve3",DbType.String,128,Reserve3));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve4",DbType.String,128,Reserve4));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve5",DbType.String,128,Reserve5));
		    paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime",DbType.DateTime,UpdateTime));
		    paramList.Add(DatabaseFactory.CreateParameter("@InstallDate",DbType.Int32,InstallDate));
		    paramList.Add(DatabaseFactory.CreateParameter("@Status",DbType.Int16,Status));
			// An Update whose AppId and AddinId match no row is not detected here, since the
			// returned int is not inspected.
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
			// Binds both key columns, so it addresses a single add-in of a single application.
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
			// reaches every add-in registered under it.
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
