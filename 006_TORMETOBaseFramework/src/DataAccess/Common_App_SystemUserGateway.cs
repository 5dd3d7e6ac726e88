/*
 * Builds parameter lists for the Common_App_SystemUser table, whose rows are keyed by the pair
 * UserId and AppId. Each list goes, together with a query or command taken from TableGateway, to
 * its ExecuteReader or ExecuteCommand. Each parameter is named after its column with an @ prefix,
 * and the string keys carry fixed sizes: 90 for UserId and 10 for AppId. Insert and Update bind
 * the same nine parameters in column order and differ only in the command they run.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework.DB;
using System.Data;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// Gateway for one table whose shape is fixed by the three static fields below, which
	/// TableGateway reads through the overridden accessors.
	/// </summary>
	internal class Common_App_SystemUserGateway : TableGateway
	{

		#region アクセサ
		protected override string Table { get { return s_Table; } }
		protected override string[] Columns { get { return s_Columns; } }
		protected override string[] Keys { get { return s_Keys; } }
		#endregion

		// テーブル名・カラム名は書き換え禁止
		private static string s_Table = "Common_App_SystemUser";
private static string[] s_Columns = new string[]{
			"UserId",
"AppId",
"AppUserLevel",
"AccountUse",
"UpdateTime",
"UserRole",
"OTPUse",
"PasswordlessUse",
"AuthenticatorOTPUse",
};
/// <summary>
/// Key order matches the parameters bound by Select and the two-argument Delete: UserId first, then
/// AppId.
/// </summary>
private static string[] s_Keys = new string[]{
			"UserId",
"AppId",
};

		public virtual IDataReader Select(string UserId, string AppId)
		{
			List<IDbDataParameter> p = new List<IDbDataParameter>();
			p.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			p.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			return ExecuteReader(SelectByKeysQuery, p);
		}

		/// <summary>
		/// The parameter list mirrors s_Columns one for one, so adding a column means updating
		/// s_Columns, Insert and Update together.
		/// </summary>
		public virtual int Insert(string UserId, string AppId, short AppUserLevel, short AccountUse, DateTime UpdateTime, int UserRole, short OTPUse, short PasswordlessUse, object authenticatorOTPUse)
		{
			List<IDbDataParameter> p = new List<IDbDataParameter>();
			p.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			p.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			p.Add(DatabaseFactory.CreateParameter("@AppUserLevel", DbType.Int16, AppUserLevel));
			p.Add(DatabaseFactory.CreateParameter("@AccountUse", DbType.Int16, AccountUse));
			p.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			p.Add(DatabaseFactory.CreateParameter("@UserRole", DbType.Int32, UserRole));
			p.Add(DatabaseFactory.CreateParameter("@OTPUse", DbType.Int16, OTPUse));
			p.Add(DatabaseFactory.CreateParameter("@PasswordlessUse", DbType.Int16, PasswordlessUse));
			// authenticatorOTPUse is typed object, unlike the other flags, so the caller chooses
			// the value handed to this Int16 parameter.
			p.Add(DatabaseFactory.CreateParameter("@AuthenticatorOTPUse", DbType.Int16, authenticatorOTPUse));
			return ExecuteCommand(InsertCommand, p);
		}

		public virtual int Update(string UserId, string AppId, short AppUserLevel, short AccountUse, DateTime UpdateTime, int UserRole, short OTPUse, short PasswordlessUse, object authenticatorOTPUse)
		{
			List<IDbDataParameter> p = new List<IDbDataParameter>();
			p.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			p.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			p.Add(DatabaseFactory.CreateParameter("@AppUserLevel", DbType.Int16, AppUserLevel));
			p.Add(DatabaseFactory.CreateParameter("@AccountUse", DbType.Int16, AccountUse));
			p.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			p.Add(DatabaseFactory.CreateParameter("@UserRole", DbType.Int32, UserRole));
			p.Add(DatabaseFactory.CreateParameter("@OTPUse", DbType.Int16, OTPUse));
			p.Add(DatabaseFactory.CreateParameter("@PasswordlessUse", DbType.Int16, PasswordlessUse));
			p.Add(DatabaseFactory.CreateParameter("@AuthenticatorOTPUse", DbType.Int16, authenticatorOTPUse));
			return ExecuteCommand(UpdateCommand, p);
		}

		public virtual int Delete(string UserId, string AppId)
		{
			List<IDbDataParameter> p = new List<IDbDataParameter>();
			p.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			p.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			return ExecuteCommand(DeleteCommand, p);
		}

		/// <summary>
		/// Binds only UserId, the first key, and runs DeleteByFirstKeyCommand instead of
		/// DeleteCommand, so no AppId value is passed to the command.
		/// </summary>
		public virtual int Delete(string UserId)
		{
			List<IDbDataParameter> p = new List<IDbDataParameter>();
			p.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			return ExecuteCommand(DeleteByFirstKeyCommand, p);
		}

		/// <summary>
		/// Runs DeleteAllCommand with no parameters at all.
		/// </summary>
		public virtual int Delete()
		{
			return ExecuteCommand(DeleteAllCommand);
		}
	}
}
