/*
 * Manages API activation rows, one per application and vendor. Each row carries the vendor name,
 * an integer start and expiry pair, five reserve fields, an update timestamp and a memo. The
 * static arrays reach the inherited TableGateway through the Table, Columns and Keys overrides.
 * Each public method binds @-prefixed parameters named after the columns before running an
 * inherited query or command. Insert and Update take the full twelve-column row, while Select and
 * the Delete overloads take only key values.
 */
using System;
using System.Data;
using System.Collections.Generic;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// APIアクティベーションテーブル（データアクセスクラス）
	/// </summary>
	internal class Common_App_ApiActivationGateway : TORMETO.BaseFramework.DB.TableGateway
	{
		#region " メンバ "

		private static string s_Table = "Common_App_ApiActivation";
		/// <summary>
		/// Twelve columns in the order Insert and Update add their parameters; a new column needs
		/// an entry here and a parameter in both methods.
		/// </summary>
		private static string[] s_Columns = new string[] {	"AppId",	"VendorId",	"VendorName",	"AvailableDate",	"ExpirationDate",	"Reserve1",	"Reserve2",	"Reserve3",	"Reserve4",	"Reserve5",	"UpdateTime",	"Memo"	};
		/// <summary>
		/// Keyed by AppId and VendorId, unlike the add-in tables, which use AddinId as their second
		/// key.
		/// </summary>
		private static string[] s_Keys = new string[] {	"AppId",	"VendorId"	};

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
		/// <param name="VendorId">ベンダーＩＤ</param>
        public virtual IDataReader Select(string AppId, string VendorId)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    // VendorId is declared with size 20 here and in every other method of this class,
		    // while AppId keeps the width 10 used by all the gateways; a width change must be
		    // repeated in each call.
		    paramList.Add(DatabaseFactory.CreateParameter("@VendorId",DbType.String,20,VendorId));
			return ExecuteReader(base.SelectByKeysQuery,paramList);
		}
	
		#endregion
	
		#region " テーブルデータを挿入(INSERT)する "
	
		/// <summary>
		/// テーブルにデータレコードを挿入する。
		/// </summary>
		/// <param name="AppId">アプリケーションID</param>
		/// <param name="VendorId">ベンダーID</param>
		/// <param name="VendorName">ベンダー名</param>
		/// <param name="AvailableDate">開始日</param>
		/// <param name="ExpirationDate">有効期限</param>
		/// <param name="Reserve1">予約項目1</param>
		/// <param name="Reserve2">予約項目2</param>
		/// <param name="Reserve3">予約項目3</param>
		/// <param name="Reserve4">予約項目4</param>
		/// <param name="Reserve5">予約項目5</param>
		/// <param name="UpdateTime">更新日時</param>
		/// <param name="Memo">備考</param>
		public virtual int Insert(string AppId, string VendorId, string VendorName, Int32 AvailableDate, Int32 ExpirationDate, Object Reserve1, Object Reserve2, Object Reserve3, Object Reserve4, Object Reserve5, DateTime UpdateTime, Object Memo)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@VendorId",DbType.String,20,VendorId));
		    paramList.Add(DatabaseFactory.CreateParameter("@VendorName",DbType.String,128,VendorName));
		    // AvailableDate and ExpirationDate are plain Int32 values, not dates; nothing here
		    // converts them or checks that the start does not come after the expiry.
		    paramList.Add(DatabaseFactory.CreateParameter("@AvailableDate",DbType.Int32,AvailableDate));
		    paramList.Add(DatabaseFactory.CreateParameter("@ExpirationDate",DbType.Int32,ExpirationDate));
		    // The reserve fields and Memo are typed Object while VendorName is a string, so the
		    // caller chooses what value is bound for them; all are declared String.
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve1",DbType.String,128,Reserve1));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve2",DbType.String,128,Reserve2));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve3",DbType.String,128,Reserve3));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve4",DbType.String,128,Reserve4));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve5",DbType.String,128,Reserve5));
		    // UpdateTime comes from the caller and is not stamped here.
		    paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime",DbType.DateTime,UpdateTime));
		    // Memo is declared with width 4000, far wider than the 128 used for the reserve
		    // fields.
		    paramList.Add(DatabaseFactory.CreateParameter("@Memo",DbType.String,4000,Memo));
			// The int from ExecuteCommand is returned unchecked, so a failed insert is left to the
			// inherited method and the database to report.
			return ExecuteCommand(base.InsertCommand,paramList);
		}
	
		#endregion
	
		#region " テーブルデータを更新する "
	
		/// <summary>
        /// テーブルのデータレコードを更新する。
        /// </summary>
		/// <param name="AppId">アプリケーションID</param>
		/// <param name="VendorId">ベンダーID</param>
		/// <param name="VendorName">ベンダー名</param>
		/// <param name="AvailableDate">開始日</param>
		/// <param name="ExpirationDate">有効期限</param>
		/// <param name="Reserve1">予約項目1</param>
		/// <param name="Reserve2">予約項目2</param>
		/// <param name="Reserve3">予約項目3</param>
		/// <param name="Reserve4">予約項目4</param>
		/// <param name="Reserve5">予約項目5</param>
		/// <param name="UpdateTime">更新日時</param>
		/// <param name="Memo">備考</param>
		public virtual int Update(string AppId, string VendorId, string VendorName, Int32 AvailableDate, Int32 ExpirationDate, Object Reserve1, Object Reserve2, Object Reserve3, Object Reserve4, Object Reserve5, DateTime UpdateTime, Object Memo)
		{
			// The parameter list is built the same way as in Insert; keep both lists in step when
			// columns change.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@VendorId",DbType.String,20,VendorId));
		    paramList.Add(DatabaseFactory.CreateParameter("@VendorName",DbType.String,128,VendorName));
		    paramList.Add(DatabaseFactory.CreateParameter("@AvailableDate",DbType.Int32,AvailableDate));
		    paramList.Add(DatabaseFactory.CreateParameter("@ExpirationDate",DbType.Int32,ExpirationDate));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve1",DbType.String,128,Reserve1));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve2",DbType.String,128,Reserve2));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve3",DbType.String,128,Reserve3));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve4",DbType.String,128,Reserve4));
		    paramList.Add(DatabaseFactory.CreateParameter("@Reserve5",DbType.String,128,Reserve5));
		    paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime",DbType.DateTime,UpdateTime));
		    paramList.Add(DatabaseFactory.CreateParameter("@Memo",DbType.String,4000,Memo));
			// An Update whose AppId and VendorId match no row is not reported here, since the
			// returned int is not inspected.
			return ExecuteCommand(base.UpdateCommand,paramList);
		}
	
		#endregion
	
		#region " 指定したキーに一致するデータを削除(DELETE)する "

		/// <summary>
		/// 指定したキーに一致するデータを削除する。
        /// </summary>
		/// <param name="AppId">アプリケーションID</param>
		/// <param name="VendorId">ベンダーID</param>
		public virtual int Delete(string AppId, string VendorId)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

		    paramList.Add(DatabaseFactory.CreateParameter("@AppId",DbType.String,10,AppId));
		    paramList.Add(DatabaseFactory.CreateParameter("@VendorId",DbType.String,20,VendorId));
			// Binds both keys, so it addresses one vendor's activation for one application.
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
			// reaches the activations of every vendor under it.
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
