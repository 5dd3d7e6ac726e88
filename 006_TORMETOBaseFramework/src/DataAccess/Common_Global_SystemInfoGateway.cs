/*
 * Writes and clears the Common_Global_SystemInfo table through the TableGateway base class; its
 * key list s_Keys is empty. With no key column there is no Select here, and Delete takes no
 * argument. Insert and Update each bind all nine columns as named parameters in s_Columns order
 * and run the inherited InsertCommand or UpdateCommand through ExecuteCommand, returning the
 * affected-row count. The password and mail settings travel as Int16 values, and the password
 * complexity arrives as a PasswordComplexTypes enum.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;


namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// テーブルに対する汎用的な操作を定義
	/// </summary>
	internal class Common_Global_SystemInfoGateway : DB.TableGateway
	{
		#region Fields

		/// <summary> テーブル名 </summary>
		private static string s_Table = "Common_Global_SystemInfo";

		/// <summary> 処理対象カラム名配列 </summary>
		private static string[] s_Columns = new string[] { "DataVersion", "SharedLicense", "SystemOperation", "PasswordMinimumLength", "PasswordAvailableDays", "LockoutCount", "PasswordComplex", "MailServiceUseStatus", "PasswordStrength" };

		/// <summary> キーカラム名配列 </summary>
		private static string[] s_Keys = new string[0];
		#endregion

        #region Implements

        /// <summary> テーブル名 </summary>
        protected override string Table { get { return s_Table; } }

        /// <summary> 処理対象カラム名配列 </summary>
        protected override string[] Columns { get { return s_Columns; } }

        /// <summary> 処理対象カラム名配列 </summary>
        protected override string[] Keys { get { return s_Keys; } }
        #endregion

		#region INSERT
		/// <summary>
		/// 追加（主キーによる検索を持たないテーブル専用）。
		/// </summary>
		/// <param name="DataVersion">データバージョン</param>
		/// <param name="SharedLicense">ライセンス番号</param>
		/// <param name="SystemOperation">システム稼動</param>
		/// <param name="PasswordMinimumLength">パスワード最小文字数</param>
		/// <param name="PasswordAvailableDays">パスワード有効日数</param>
		/// <param name="LockoutCount">ログイン失敗回数</param>
		/// <param name="PasswordComplexTypes">パスワード値複雑度</param>
		/// <param name="MailServiceUseStatus">メールサービス稼動状態</param>
		/// <param name="PasswordStrength">内蔵パスワードの安全度</param>
		/// <returns>更新された件数</returns>
		public virtual int Insert(string DataVersion, object SharedLicense, System.Int16 SystemOperation, System.Int16 PasswordMinimumLength, System.Int16 PasswordAvailableDays, System.Int16 LockoutCount, TORMETO.BaseFramework.DataAccess.PasswordComplexTypes PasswordComplexTypes, System.Int16 MailServiceUseStatus, System.Int16 PasswordStrength)
		{
			// The nine parameters follow s_Columns in order. DataVersion is a string of size 20,
			// while SharedLicense is typed object with size 32, so a non-string value such as
			// DBNull.Value can be passed for it.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@DataVersion", DbType.String, 20, DataVersion));
			prms.Add(DatabaseFactory.CreateParameter("@SharedLicense", DbType.String, 32, SharedLicense));
			// The Int16 settings take no size and so range from -32768 to 32767.
			// PasswordMinimumLength, PasswordAvailableDays and LockoutCount get no range check
			// here, so a value such as 0 or a negative number is passed on as given.
			prms.Add(DatabaseFactory.CreateParameter("@SystemOperation", DbType.Int16, SystemOperation));
			prms.Add(DatabaseFactory.CreateParameter("@PasswordMinimumLength", DbType.Int16, PasswordMinimumLength));
			prms.Add(DatabaseFactory.CreateParameter("@PasswordAvailableDays", DbType.Int16, PasswordAvailableDays));
			prms.Add(DatabaseFactory.CreateParameter("@LockoutCount", DbType.Int16, LockoutCount));
			// The parameter is named after the column PasswordComplex, not after the C# argument
			// PasswordComplexTypes, because every parameter here is named after its column in
			// s_Columns. The enum value is passed as is, with DbType.Int16 as its declared type.
			prms.Add(DatabaseFactory.CreateParameter("@PasswordComplex", DbType.Int16, PasswordComplexTypes));
			prms.Add(DatabaseFactory.CreateParameter("@MailServiceUseStatus", DbType.Int16, MailServiceUseStatus));
			prms.Add(DatabaseFactory.CreateParameter("@PasswordStrength", DbType.Int16, PasswordStrength));
			// The affected-row count comes back from the inherited ExecuteCommand; nothing here
			// checks whether a row already exists before inserting.
			return ExecuteCommand(InsertCommand, prms);
		}
		#endregion
		#region UPDATE
		/// <summary>
		/// 更新。
		/// </summary>
		/// <param name="DataVersion">データバージョン</param>
		/// <param name="SharedLicense">ライセンス番号</param>
		/// <param name="SystemOperation">システム稼動</param>
		/// <param name="PasswordMinimumLength">パスワード最小文字数</param>
		/// <param name="PasswordAvailableDays">パスワード有効日数</param>
		/// <param name="LockoutCount">ログイン失敗回数</param>
		/// <param name="PasswordComplexTypes">パスワード値複雑度</param>
		/// <param name="MailServiceUseStatus">メールサービス稼動状態</param>
		/// <param name="PasswordStrength">内蔵パスワードの安全度</param>
		/// <returns>更新された件数</returns>
		public virtual int Update(string DataVersion, object SharedLicense, System.Int16 SystemOperation, System.Int16 PasswordMinimumLength, System.Int16 PasswordAvailableDays, System.Int16 LockoutCount, TORMETO.BaseFramework.DataAccess.PasswordComplexTypes PasswordComplexTypes, System.Int16 MailServiceUseStatus, System.Int16 PasswordStrength)
		{
			// Update binds exactly the same nine parameters as Insert. Since s_Keys is empty, none
			// of the nine is a key column.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@DataVersion", DbType.String, 20, DataVersion));
			prms.Add(DatabaseFactory.CreateParameter("@SharedLicense", DbType.String, 32, SharedLicense));
			prms.Add(DatabaseFactory.CreateParameter("@SystemOperation", DbType.Int16, SystemOperation));
			prms.Add(DatabaseFactory.CreateParameter("@PasswordMinimumLength", DbType.Int16, PasswordMinimumLength));
			prms.Add(DatabaseFactory.CreateParameter("@PasswordAvailableDays", DbType.Int16, PasswordAvailableDays));
			prms.Add(DatabaseFactory.CreateParameter("@LockoutCount", DbType.Int16, LockoutCount));
			// Keep this name equal to the column PasswordComplex even though the C# argument is
			// called PasswordComplexTypes.
			prms.Add(DatabaseFactory.CreateParameter("@PasswordComplex", DbType.Int16, PasswordComplexTypes));
			prms.Add(DatabaseFactory.CreateParameter("@MailServiceUseStatus", DbType.Int16, MailServiceUseStatus));
			prms.Add(DatabaseFactory.CreateParameter("@PasswordStrength", DbType.Int16, PasswordStrength));
			return ExecuteCommand(UpdateCommand, prms);
		}
		#endregion
		#region DELETE
		/// <summary>
		/// 削除。
		/// </summary>
		/// <returns>削除した件数</returns>
		public virtual int Delete()
		{
			// The list is created empty because s_Keys has no entries, so DeleteCommand runs with
			// no bound values. This is the only Delete overload, and it uses DeleteCommand rather
			// than DeleteAllCommand.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			return ExecuteCommand(DeleteCommand, prms);
		}
        #endregion
    }
}
