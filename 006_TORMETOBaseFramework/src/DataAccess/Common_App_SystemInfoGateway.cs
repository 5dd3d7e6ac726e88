/*
 * Reads and writes rows of the Common_App_SystemInfo table, keyed by AppId, through the
 * TableGateway base class. The class supplies only the table name, the twenty column names and the
 * single key column, through the Table, Columns and Keys overrides. The statement text comes from
 * inherited members such as SelectByKeysQuery, InsertCommand, UpdateCommand, DeleteCommand and
 * DeleteAllCommand. Each public method builds a fresh list of named parameters, one for each
 * column it touches, and hands that list with the matching statement to an execute call. Select
 * returns a data reader and the other methods return an affected-row count. No state is kept
 * between calls beyond the static name arrays.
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
	internal class Common_App_SystemInfoGateway : DB.TableGateway
	{
		#region Fields

		/// <summary> テーブル名 </summary>
		private static string s_Table = "Common_App_SystemInfo";

		/// <summary> 処理対象カラム名配列 </summary>
		private static string[] s_Columns = new string[] { "AppId", "Alias", "Name", "License", "ProgramVersion", "DataVersion", "DbCertify", "AppCertify", "LogOnStyle", "VersionUpAuthority", "SysAdminAuthority", "StorageUsageScope", "MultiFactorAuth", "AreaUserCreateLimit", "CertCookieExpiry", "WebLogOnExpiry", "ClientUpdateManagement", "PasswordlessAuthEnabled", "PasswordlessAuthRequired", "OneTimePasswordRequired" };

		/// <summary> キーカラム名配列 </summary>
		private static string[] s_Keys = new string[] { "AppId" };
		#endregion

        #region Implements

        /// <summary> テーブル名 </summary>
        protected override string Table { get { return s_Table; } }

        /// <summary> 処理対象カラム名配列 </summary>
        protected override string[] Columns { get { return s_Columns; } }

        /// <summary> 処理対象カラム名配列 </summary>
        protected override string[] Keys { get { return s_Keys; } }
        #endregion

		#region SELECT
		/// <summary>
		/// 主キーによる問い合わせ。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <returns>テーブルの内容を取得するデータリーダ</returns>
		public virtual IDataReader Select(string AppId)
		{
			// Every parameter in this class is named after its column with an @ prefix, so
			// renaming a column in s_Columns or s_Keys means renaming the matching parameter in
			// each method that binds it.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			// AppId is bound as a string of size 10, the same size used for @AppId in Insert,
			// Update and Delete, so all four must stay in step if the column width changes.
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			// Nothing here closes or disposes of the returned reader, so that falls to the caller.
			return ExecuteReader(SelectByKeysQuery, prms);
		}
		#endregion
		#region INSERT
		/// <summary>
		/// 追加。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <param name="Alias">アプリケーションＩＤ（別名）</param>
		/// <param name="Name">アプリケーション名称</param>
		/// <param name="License">プロダクトライセンス</param>
		/// <param name="ProgramVersion">プログラムバージョン</param>
		/// <param name="DataVersion">データバージョン</param>
		/// <param name="DbCertify">DB認証エンジン指定</param>
		/// <param name="AppCertify">アプリケーション認証利用区分</param>
		/// <param name="LogOnStyle">ログイン方法区分</param>
		/// <param name="VersionUpAuthority">バージョンアップ権限区分</param>
		/// <param name="SysAdminAuthority">システム管理者権限区分</param>
		/// <param name="StorageUsageScope">ストレージ利用単位区分</param>
		/// <param name="MultiFactorAuth">多要素認証ツール連携区分</param>
		/// <param name="AreaUserCreateLimit">利用者追加可能件数</param>
		/// <param name="CertCookieExpiry">認証クッキー有効期限</param>
		/// <param name="WebLogOnExpiry">Webの手動ログインの有効期限</param>
		/// <param name="ClientUpdateManagement">システム管理でクライアント更新の有効化・無効化を行う</param>
		/// <param name="PasswordlessAuthEnabled">パスワードレス認証サービス連携</param>
		/// <param name="PasswordlessAuthRequired">利用者のパスワードレス認証の利用登録を必須にする</param>
		/// <param name="OneTimePasswordRequired">利用者のワンタイムパスワード認証の利用登録を必須にする</param>
		/// <returns>更新された件数</returns>
		public virtual int Insert(string AppId, object Alias, string Name, object License, object ProgramVersion, object DataVersion, System.Int16 DbCertify, System.Int16 AppCertify, System.Int16 LogOnStyle, System.Int16 VersionUpAuthority, System.Int16 SysAdminAuthority, System.Int16 StorageUsageScope, System.Int16 MultiFactorAuth, System.Int16 AreaUserCreateLimit, System.Int16 CertCookieExpiry, System.Int16 WebLogOnExpiry, System.Int16 ClientUpdateManagement, System.Int16 PasswordlessAuthEnabled, System.Int16 PasswordlessAuthRequired, System.Int16 OneTimePasswordRequired)
		{
			// Parameters are added in the same order as s_Columns, twenty in all, so a column
			// added to s_Columns needs a matching parameter here and in Update.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			// Alias, License, ProgramVersion and DataVersion are typed object rather than string,
			// so a caller can pass a non-string value such as DBNull.Value; their declared sizes
			// are 16, 32, 20 and 20.
			prms.Add(DatabaseFactory.CreateParameter("@Alias", DbType.String, 16, Alias));
			// Name is typed string, unlike Alias, and gets the largest size in this table, 128.
			prms.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 128, Name));
			prms.Add(DatabaseFactory.CreateParameter("@License", DbType.String, 32, License));
			prms.Add(DatabaseFactory.CreateParameter("@ProgramVersion", DbType.String, 20, ProgramVersion));
			prms.Add(DatabaseFactory.CreateParameter("@DataVersion", DbType.String, 20, DataVersion));
			// The remaining fourteen columns are Int16 values passed with no size argument, so
			// each can carry only -32768 to 32767, and no range check is made here.
			prms.Add(DatabaseFactory.CreateParameter("@DbCertify", DbType.Int16, DbCertify));
			prms.Add(DatabaseFactory.CreateParameter("@AppCertify", DbType.Int16, AppCertify));
			prms.Add(DatabaseFactory.CreateParameter("@LogOnStyle", DbType.Int16, LogOnStyle));
			prms.Add(DatabaseFactory.CreateParameter("@VersionUpAuthority", DbType.Int16, VersionUpAuthority));
			prms.Add(DatabaseFactory.CreateParameter("@SysAdminAuthority", DbType.Int16, SysAdminAuthority));
			prms.Add(DatabaseFactory.CreateParameter("@StorageUsageScope", DbType.Int16, StorageUsageScope));
			prms.Add(DatabaseFactory.CreateParameter("@MultiFactorAuth", DbType.Int16, MultiFactorAuth));
			// AreaUserCreateLimit is a count held as Int16, so the largest value a caller can pass
			// is 32767.
			prms.Add(DatabaseFactory.CreateParameter("@AreaUserCreateLimit", DbType.Int16, AreaUserCreateLimit));
			prms.Add(DatabaseFactory.CreateParameter("@CertCookieExpiry", DbType.Int16, CertCookieExpiry));
			prms.Add(DatabaseFactory.CreateParameter("@WebLogOnExpiry", DbType.Int16, WebLogOnExpiry));
			prms.Add(DatabaseFactory.CreateParameter("@ClientUpdateManagement", DbType.Int16, ClientUpdateManagement));
			prms.Add(DatabaseFactory.CreateParameter("@PasswordlessAuthEnabled", DbType.Int16, PasswordlessAuthEnabled));
			prms.Add(DatabaseFactory.CreateParameter("@PasswordlessAuthRequired", DbType.Int16, PasswordlessAuthRequired));
			prms.Add(DatabaseFactory.CreateParameter("@OneTimePasswordRequired", DbType.Int16, OneTimePasswordRequired));
			// Unlike the other gateways, which pass InsertCommand and the list straight to the
			// inherited ExecuteCommand, this call turns InsertCommand into text and the list into
			// an array and calls Database.ExecuteCommand directly. The affected-row count it
			// returns is passed back unchanged.
			return Database.ExecuteCommand(InsertCommand.ToString(), prms.ToArray());
		}
		#endregion
		#region UPDATE
		/// <summary>
		/// 更新。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <param name="Alias">アプリケーションＩＤ（別名）</param>
		/// <param name="Name">アプリケーション名称</param>
		/// <param name="License">プロダクトライセンス</param>
		/// <param name="ProgramVersion">プログラムバージョン</param>
		/// <param name="DataVersion">データバージョン</param>
		/// <param name="DbCertify">DB認証エンジン指定</param>
		/// <param name="AppCertify">アプリケーション認証利用区分</param>
		/// <param name="LogOnStyle">ログイン方法区分</param>
		/// <param name="VersionUpAuthority">バージョンアップ権限区分</param>
		/// <param name="SysAdminAuthority">システム管理者権限区分</param>
		/// <param name="StorageUsageScope">ストレージ利用単位区分</param>
		/// <param name="MultiFactorAuth">多要素認証ツール連携区分</param>
		/// <param name="AreaUserCreateLimit">利用者追加可能件数</param>
		/// <param name="CertCookieExpiry">認証クッキー有効期限</param>
		/// <param name="WebLogOnExpiry">Webの手動ログインの有効期限</param>
		/// <param name="ClientUpdateManagement">システム管理でクライアント更新の有効化・無効化を行う</param>
		/// <param name="PasswordlessAuthEnabled">パスワードレス認証サービス連携</param>
		/// <param name="PasswordlessAuthRequired">利用者のパスワードレス認証の利用登録を必須にする</param>
		/// <param name="OneTimePasswordRequired">利用者のワンタイムパスワード認証の利用登録を必須にする</param>
		/// <returns>更新された件数</returns>
		public virtual int Update(string AppId, object Alias, string Name, object License, object ProgramVersion, object DataVersion, System.Int16 DbCertify, System.Int16 AppCertify, System.Int16 LogOnStyle, System.Int16 VersionUpAuthority, System.Int16 SysAdminAuthority, System.Int16 StorageUsageScope, System.Int16 MultiFactorAuth, System.Int16 AreaUserCreateLimit, System.Int16 CertCookieExpiry, System.Int16 WebLogOnExpiry, System.Int16 ClientUpdateManagement, System.Int16 PasswordlessAuthEnabled, System.Int16 PasswordlessAuthRequired, System.Int16 OneTimePasswordRequired)
		{
			// Update binds the same twenty parameters in the same order as Insert, so the two
			// lists must change together when a column is added or resized.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			// @AppId is the only column named in s_Keys, and every other parameter here belongs to
			// a non-key column.
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			prms.Add(DatabaseFactory.CreateParameter("@Alias", DbType.String, 16, Alias));
			prms.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 128, Name));
			prms.Add(DatabaseFactory.CreateParameter("@License", DbType.String, 32, License));
			prms.Add(DatabaseFactory.CreateParameter("@ProgramVersion", DbType.String, 20, ProgramVersion));
			prms.Add(DatabaseFactory.CreateParameter("@DataVersion", DbType.String, 20, DataVersion));
			prms.Add(DatabaseFactory.CreateParameter("@DbCertify", DbType.Int16, DbCertify));
			prms.Add(DatabaseFactory.CreateParameter("@AppCertify", DbType.Int16, AppCertify));
			prms.Add(DatabaseFactory.CreateParameter("@LogOnStyle", DbType.Int16, LogOnStyle));
			prms.Add(DatabaseFactory.CreateParameter("@VersionUpAuthority", DbType.Int16, VersionUpAuthority));
			prms.Add(DatabaseFactory.CreateParameter("@SysAdminAuthority", DbType.Int16, SysAdminAuthority));
			prms.Add(DatabaseFactory.CreateParameter("@StorageUsageScope", DbType.Int16, StorageUsageScope));
			prms.Add(DatabaseFactory.CreateParameter("@MultiFactorAuth", DbType.Int16, MultiFactorAuth));
			prms.Add(DatabaseFactory.CreateParameter("@AreaUserCreateLimit", DbType.Int16, AreaUserCreateLimit));
			prms.Add(DatabaseFactory.CreateParameter("@CertCookieExpiry", DbType.Int16, CertCookieExpiry));
			prms.Add(DatabaseFactory.CreateParameter("@WebLogOnExpiry", DbType.Int16, WebLogOnExpiry));
			prms.Add(DatabaseFactory.CreateParameter("@ClientUpdateManagement", DbType.Int16, ClientUpdateManagement));
			prms.Add(DatabaseFactory.CreateParameter("@PasswordlessAuthEnabled", DbType.Int16, PasswordlessAuthEnabled));
			prms.Add(DatabaseFactory.CreateParameter("@PasswordlessAuthRequired", DbType.Int16, PasswordlessAuthRequired));
			prms.Add(DatabaseFactory.CreateParameter("@OneTimePasswordRequired", DbType.Int16, OneTimePasswordRequired));
			// As in Insert, the command text comes from UpdateCommand.ToString() and goes straight
			// to Database.ExecuteCommand; a result of 0 means no row was affected.
			return Database.ExecuteCommand(UpdateCommand.ToString(), prms.ToArray());
		}
		#endregion
		#region DELETE
		/// <summary>
		/// 削除。
		/// </summary>
		/// <param name="AppId">アプリケーションＩＤ</param>
		/// <returns>削除した件数</returns>
		public virtual int Delete(string AppId)
		{
			// Only the key parameter is bound, and this call goes through the inherited
			// ExecuteCommand with the list itself rather than an array.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();			// パラメータ
			prms.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			// A call such as Delete(null) still picks this overload rather than the parameterless
			// one, because C# matches by argument count, so @AppId is bound to null.
			return ExecuteCommand(DeleteCommand, prms);
		}

        /// <summary>
        /// 全件削除。
        /// </summary>
        /// <returns>削除した件数</returns>
        public virtual int Delete()
        {
            // This overload passes no parameter list at all, so nothing here restricts which rows
            // DeleteAllCommand affects.
            return ExecuteCommand(DeleteAllCommand);
        }
        #endregion
    }
}
