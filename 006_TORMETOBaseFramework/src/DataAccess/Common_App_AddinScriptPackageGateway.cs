/*
 * Stores an add-in package as numbered blocks, one row per application, add-in and BlockIndex,
 * each holding a byte array. The static arrays reach the inherited TableGateway through the three
 * overrides. Every public method binds @-prefixed parameters named after the columns before
 * calling ExecuteReader or ExecuteCommand. Select, Insert, Update and the three-argument Delete
 * each touch a single block, so a whole package is written or read with one call per BlockIndex.
 */
using System;
using System.Data;
using System.Collections.Generic;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// アドインの圧縮パッケージブロックテーブル（データアクセスクラス）
	/// </summary>
	internal class Common_App_AddinScriptPackageGateway : TORMETO.BaseFramework.DB.TableGateway
	{
		#region " メンバ "

		private static string s_Table = "Common_App_AddinScriptPackage";
		/// <summary>
		/// Column order matches the parameters added by Insert and Update; PackageBlock is the only
		/// non-key column.
		/// </summary>
		private static string[] s_Columns = new string[] { "AppId", "AddinId", "BlockIndex", "PackageBlock" };
		/// <summary>
		/// BlockIndex is the third key, so the same AppId and AddinId pair can have many rows, one
		/// per block number.
		/// </summary>
		private static string[] s_Keys = new string[] { "AppId", "AddinId", "BlockIndex" };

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
		/// <param name="BlockIndex">ブロック番号</param>
        public virtual IDataReader Select(string AppId, string AddinId,int BlockIndex)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
		    // BlockIndex is bound as an Int32; nothing here checks that it is non-negative or that
		    // the block numbers run without gaps.
		    paramList.Add(DatabaseFactory.CreateParameter("@BlockIndex",DbType.Int32,BlockIndex));
			return ExecuteReader(base.SelectByKeysQuery,paramList);
		}
	
		#endregion
	
		#region " テーブルデータを挿入(INSERT)する "
	
		/// <summary>
		/// テーブルにデータレコードを挿入する。
		/// </summary>
		/// <param name="AppId">アプリケーションID</param>
		/// <param name="AddinId">アドインID</param>
		/// <param name="BlockIndex">ブロック番号</param>
		/// <param name="PackageBlock">ブロック毎の圧縮パッケージデータ</param>
		public virtual int Insert(string AppId, string AddinId, int BlockIndex, byte[] PackageBlock)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
		    paramList.Add(DatabaseFactory.CreateParameter("@BlockIndex",DbType.Int32,BlockIndex));
		    // Size -1 is passed rather than a fixed width; with SqlClient this marks a MAX-length
		    // binary parameter, so the block length is not capped by a declared size. The array is
		    // handed over as given, with no check here for null or empty input.
		    paramList.Add(DatabaseFactory.CreateParameter("@PackageBlock",DbType.Binary,-1,PackageBlock));
			return ExecuteCommand(base.InsertCommand,paramList);
		}
	
		#endregion
	
		#region " テーブルデータを更新する "
	
		/// <summary>
        /// テーブルのデータレコードを更新する。
        /// </summary>
		/// <param name="AppId">アプリケーションID</param>
		/// <param name="AddinId">アドインID</param>
		/// <param name="BlockIndex">ブロック番号</param>
		/// <param name="PackageBlock">ブロック毎の圧縮パッケージデータ</param>
		public virtual int Update(string AppId, string AddinId, int BlockIndex, byte[] PackageBlock)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
		    paramList.Add(DatabaseFactory.CreateParameter("@BlockIndex",DbType.Int32,BlockIndex));
		    paramList.Add(DatabaseFactory.CreateParameter("@PackageBlock",DbType.Binary,-1,PackageBlock));
			// Replaces the bytes of the block named by the three key values; the int from
			// ExecuteCommand is returned unchecked, so an absent block is not reported here.
			return ExecuteCommand(base.UpdateCommand,paramList);
		}
	
		#endregion
	
		#region " 指定したキーに一致するデータを削除(DELETE)する "

		/// <summary>
		/// 指定したキーに一致するデータを削除する。
        /// </summary>
		/// <param name="AppId">アプリケーションID</param>
		/// <param name="AddinId">アドインID</param>
		/// <param name="BlockIndex">ブロック番号</param>
		public virtual int Delete(string AppId, string AddinId, int BlockIndex)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@AddinId",DbType.String,32,AddinId));
		    paramList.Add(DatabaseFactory.CreateParameter("@BlockIndex",DbType.Int32,BlockIndex));
			// Binds all three keys, so it addresses a single block; the other blocks of the same
			// add-in are not named by these values.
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
			// reaches every block of every add-in under it.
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
