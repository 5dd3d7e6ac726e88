/*
 * Gives the user profile table a typed gateway: each public method packs its arguments into a list
 * of typed, size-limited parameters and passes it to a query or command inherited from
 * TableGateway, returning either a reader or the count from ExecuteCommand. The Table, Columns and
 * Keys overrides hand that base class the static table name and column lists kept at the bottom of
 * the class. Wherever the key columns AppId, UserId, DataArea and ProfileKey appear, they are sent
 * with sizes 10, 90, 20 and 20. The deletes narrow the match step by step: all four keys, AppId
 * alone, or no keys at all.
 */
using System;
using System.Data;

using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{	
	/// <summary>
	/// Common_App_UserProfileGatewayのアクセスインターフェースです。
	/// </summary>
	internal class Common_App_UserProfileGateway : TableGateway
	{
		/// <summary>テーブル名を返します。</summary>
		protected override string Table
		{
			get{ return s_Table; }
		}

		/// <summary>最大カラム名を返します。</summary>
		protected override string[] Columns
		{
			get{ return s_Columns; }
		}

		/// <summary>キーカラム名を返します。</summary>
		protected override string[] Keys
		{
			// The four key columns, AppId first; Delete(string) narrows the match to that first
			// entry alone.
			get{ return s_Keys; }
		}

		/// <summary>
		/// 主キーを指定し、レコードを取得する
		/// </summary>
		public virtual IDataReader Select(string AppId, string UserId, string DataArea, string ProfileKey)
		{
			// パラメータ値を作成する。
			System.Collections.Generic.List<IDbDataParameter> parameters = new System.Collections.Generic.List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			parameters.Add(DatabaseFactory.CreateParameter("@DataArea", DbType.String, 20, DataArea));
			parameters.Add(DatabaseFactory.CreateParameter("@ProfileKey", DbType.String, 20, ProfileKey));

			// The reader is returned still open, so reading and disposing it is left to the
			// caller.
			return ExecuteReader( SelectByKeysQuery, parameters);
		}

		/// <summary>主キーの値を指定し、レコードを挿入する。引数にテーブル情報を指定する。</summary>
		public virtual int Insert(string AppId, string UserId, string DataArea, string ProfileKey, string UserProfile, DateTime UpdateTime)
		{
			// パラメータ値を作成する。
			System.Collections.Generic.List<IDbDataParameter> parameters = new System.Collections.Generic.List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			parameters.Add(DatabaseFactory.CreateParameter("@DataArea", DbType.String, 20, DataArea));
			parameters.Add(DatabaseFactory.CreateParameter("@ProfileKey", DbType.String, 20, ProfileKey));
			// UserProfile is the only parameter given -1 as its size instead of a fixed length
			// like the keys.
			parameters.Add(DatabaseFactory.CreateParameter("@UserProfile", DbType.String, -1, UserProfile));
			// UpdateTime uses the overload without a size and carries whatever the caller set;
			// DACommonUserProfile fills it with the current local time before calling.
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));

			// SQLを実行する
			return ExecuteCommand(InsertCommand, parameters);
		}	

		/// <summary>主キーの値を指定し、レコードを更新する。引数にテーブル情報を指定する。</summary>
		public virtual int Update(string AppId, string UserId, string DataArea, string ProfileKey, string UserProfile, DateTime UpdateTime)
		{
			// パラメータ値を作成する。
			System.Collections.Generic.List<IDbDataParameter> parameters = new System.Collections.Generic.List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			parameters.Add(DatabaseFactory.CreateParameter("@DataArea", DbType.String, 20, DataArea));
			parameters.Add(DatabaseFactory.CreateParameter("@ProfileKey", DbType.String, 20, ProfileKey));
			parameters.Add(DatabaseFactory.CreateParameter("@UserProfile", DbType.String, -1, UserProfile));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));

			// SQLを実行する
			return ExecuteCommand(UpdateCommand, parameters);
		}	

		/// <summary>主キーを指定し、レコードを削除する</summary>
		public virtual int Delete(string AppId, string UserId, string DataArea, string ProfileKey)
		{
			// パラメータ値を作成する。
			System.Collections.Generic.List<IDbDataParameter> parameters = new System.Collections.Generic.List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			parameters.Add(DatabaseFactory.CreateParameter("@DataArea", DbType.String, 20, DataArea));
			parameters.Add(DatabaseFactory.CreateParameter("@ProfileKey", DbType.String, 20, ProfileKey));

			return ExecuteCommand(DeleteCommand, parameters);
		}

		/// <summary>
		/// 主キーのAppIdを引数に取り、値が一致するテーブルのレコードを削除する。
		/// </summary>
		public virtual int Delete(string AppId)
		{
			
			// パラメータ
			System.Collections.Generic.List<IDbDataParameter> parameters = new System.Collections.Generic.List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));

			// Matches on AppId only, so every profile row of that application is removed
			// regardless of user, data area or profile key.
			return ExecuteCommand(DeleteByFirstKeyCommand, parameters);			
		}	 

		/// <summary>レコードを全削除する</summary>
		public virtual int Delete()
		{
            // Takes no parameters and so clears the table for every application at once;
            // DACommonUserProfile exposes only the per-application delete.
            return ExecuteCommand(DeleteAllCommand);
		}			
		#region テーブル情報
		/// <summary>Common_App_UserProfile</summary>
		static private string s_Table = "Common_App_UserProfile";

		/// <summary>最大カラム名一覧</summary>
		static private string[] s_Columns 
			= new string[]{"AppId"																		
								,"UserId"																		
								,"DataArea"																		
								,"ProfileKey"																		
								,"UserProfile"																		
								,"UpdateTime"																		
								};

		/// <summary>キーカラム名一覧</summary>
		static private string[] s_Keys = new string[]{"AppId"																		
								,"UserId"																		
								,"DataArea"																		
								,"ProfileKey"																		
								};

		#endregion
	}
}
