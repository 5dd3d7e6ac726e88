/*
 * Reads and writes the configuration table whose rows are keyed by application, add-in and a
 * numeric config type, using the inherited TableGateway machinery. The three static arrays reach
 * the base class through the Table, Columns and Keys overrides. Each public method builds a list
 * of parameters named after those columns with an @ prefix and runs one inherited query or
 * command. Select hands back an IDataReader, while Insert, Update and the Delete overloads return
 * the int from ExecuteCommand without inspecting it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// アドインの構成テーブル（データアクセスクラス）
	/// </summary>
	internal class Common_App_AddinConfigGateway : TORMETO.BaseFramework.DB.TableGateway
	{
		#region " メンバ "

		private static string s_Table = "Common_App_AddinConfig";
		/// <summary>
		/// Insert and Update add their parameters in this column order, each named as the column
		/// with an @ prefix, so renaming a column means editing both places.
		/// </summary>
		private static string[] s_Columns = new string[] {	"AppId",	"AddinId",	"ConfigType",	"ConfigValue"	};
		/// <summary>
		/// The keys are the leading three columns; the one-argument Delete binds only the first of
		/// them.
		/// </summary>
		private static string[] s_Keys = new string[] {	"AppId",	"AddinId",	"ConfigType"	};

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
		/// <param name="ConfigType">構成ファイルの識別データ型</param>
        public virtual IDataReader Select(string AppId, string AddinId, short ConfigType)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    // The widths 10 and 32 are repeated in every method of this class, so a change to a
		    // column width must be made in each call.
		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
		    paramList.Add(DatabaseFactory.CreateParameter("@ConfigType",DbType.Int16,ConfigType));
			// The reader is not closed here, so the caller must dispose it.
			return ExecuteReader(base.SelectByKeysQuery,paramList);
		}
	
		#endregion
	
		#region " テーブルデータを挿入(INSERT)する "
	
		/// <summary>
		/// テーブルにデータレコードを挿入する。
		/// </summary>
		/// <param name="AppId">アプリケーションID</param>
		/// <param name="AddinId">アドインID</param>
		/// <param name="ConfigType">構成ファイル識別用データタイプ</param>
		/// <param name="ConfigValue">構成ファイルの内容値</param>
		public virtual int Insert(string AppId, string AddinId, short ConfigType, string ConfigValue)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
		    paramList.Add(DatabaseFactory.CreateParameter("@ConfigType",DbType.Int16,ConfigType));
		    // Size -1 is passed rather than a fixed width; with SqlClient this marks a MAX-length
		    // parameter, so long configuration text is not bounded by a declared size.
		    paramList.Add(DatabaseFactory.CreateParameter("@ConfigValue",DbType.String,-1,ConfigValue));
			return ExecuteCommand(base.InsertCommand,paramList);
		}
	
		#endregion
	
		#region " テーブルデータを更新する "
	
		/// <summary>
        /// テーブルのデータレコードを更新する。
        /// </summary>
		/// <param name="AppId">アプリケーションID</param>
		/// <param name="AddinId">アドインID</param>
		/// <param name="ConfigType">構成ファイル識別用データタイプ</param>
		/// <param name="ConfigValue">構成ファイルの内容値</param>
		public virtual int Update(string AppId, string AddinId, short ConfigType, string ConfigValue)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
		    paramList.Add(DatabaseFactory.CreateParameter("@ConfigType",DbType.Int16,ConfigType));
		    paramList.Add(DatabaseFactory.CreateParameter("@ConfigValue",DbType.String,-1,ConfigValue));
			// A key combination that matches no row is not detected here; the int from
			// ExecuteCommand is returned as is.
			return ExecuteCommand(base.UpdateCommand,paramList);
		}
	
		#endregion
	
		#region " 指定したキーに一致するデータを削除(DELETE)する "

		/// <summary>
		/// 指定したキーに一致するデータを削除する。
        /// </summary>
		/// <param name="AppId">アプリケーションID</param>
		/// <param name="AddinId">アドインID</param>
		/// <param name="ConfigType">構成ファイル識別用データタイプ</param>
		public virtual int Delete(string AppId, string AddinId, short ConfigType)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
		    paramList.Add(DatabaseFactory.CreateParameter("@ConfigType",DbType.Int16,ConfigType));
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
			// Only @AppId is bound, so the command can filter on nothing but the application:
			// every add-in and config type under that AppId is reached.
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
