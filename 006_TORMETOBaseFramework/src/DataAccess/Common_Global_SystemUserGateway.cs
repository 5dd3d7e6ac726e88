/*
 * Builds parameter lists for the Common_Global_SystemUser table, keyed by UserId alone. Each list
 * goes, together with a query or command from TableGateway, to its ExecuteReader or
 * ExecuteCommand. Parameter names repeat the column names in s_Columns with an @ prefix. Insert
 * and Update bind all fourteen columns in the same order with the same types and sizes and differ
 * only in the command they run. A change to one column therefore has to be made in s_Columns and
 * in both methods.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework.DB;
using System.Data;

namespace TORMETO.BaseFramework.DataAccess
{
	internal class Common_Global_SystemUserGateway : TableGateway
	{

		#region アクセサ
		protected override string Table { get { return s_Table; } }
		protected override string[] Columns { get { return s_Columns; } }
		protected override string[] Keys { get { return s_Keys; } }
		#endregion

		// テーブル名・カラム名は書き換え禁止
		private static string s_Table = "Common_Global_SystemUser";
private static string[] s_Columns = new string[]{
			"UserId",
"Name",
"ShortName",
"UserLevel",
"AppCertify",
"Salt",
"Password",
"PasswordUpdateTime",
"PasswordEnabled",
"UserScope",
"CreateTime",
"UpdateTime",
"RSATokenUserId",
"OTPSecretKey",
};
/// <summary>
/// With UserId as the only key, Select and the one-argument Delete need a single parameter, sized
/// 90 as in the app-level gateway.
/// </summary>
private static string[] s_Keys = new string[]{
			"UserId",
};

		public virtual IDataReader Select(string UserId)
		{
			List<IDbDataParameter> p = new List<IDbDataParameter>();
			p.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			return ExecuteReader(SelectByKeysQuery, p);
		}

		/// <summary>
		/// Salt, Password, RSATokenUserId and OTPSecretKey are typed object while the other
		/// arguments are strongly typed, so the caller decides what value each of these four
		/// parameters receives.
		/// </summary>
		public virtual int Insert(string UserId, string Name, string ShortName, short UserLevel, short AppCertify, object Salt, object Password, DateTime PasswordUpdateTime, short PasswordEnabled, short UserScope, DateTime CreateTime, DateTime UpdateTime, object RSATokenUserId, object OTPSecretKey)
		{
			List<IDbDataParameter> p = new List<IDbDataParameter>();
			p.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			p.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 50, Name));
			p.Add(DatabaseFactory.CreateParameter("@ShortName", DbType.String, 6, ShortName));
			p.Add(DatabaseFactory.CreateParameter("@UserLevel", DbType.Int16, UserLevel));
			p.Add(DatabaseFactory.CreateParameter("@AppCertify", DbType.Int16, AppCertify));
			// Salt is bound as binary with size 8, while Password goes in as a string of size 128.
			p.Add(DatabaseFactory.CreateParameter("@Salt", DbType.Binary, 8, Salt));
			p.Add(DatabaseFactory.CreateParameter("@Password", DbType.String, 128, Password));
			p.Add(DatabaseFactory.CreateParameter("@PasswordUpdateTime", DbType.DateTime, PasswordUpdateTime));
			p.Add(DatabaseFactory.CreateParameter("@PasswordEnabled", DbType.Int16, PasswordEnabled));
			p.Add(DatabaseFactory.CreateParameter("@UserScope", DbType.Int16, UserScope));
			p.Add(DatabaseFactory.CreateParameter("@CreateTime", DbType.DateTime, CreateTime));
			p.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			p.Add(DatabaseFactory.CreateParameter("@RSATokenUserId", DbType.String, 18, RSATokenUserId));
			// OTPSecretKey is the one parameter created with size -1 rather than a positive
			// length.
			p.Add(DatabaseFactory.CreateParameter("@OTPSecretKey", DbType.String, -1, OTPSecretKey));
			return ExecuteCommand(InsertCommand, p);
		}

		/// <summary>
		/// Every column, CreateTime included, is bound here just as in Insert, so the caller
		/// supplies all fourteen values even for an update.
		/// </summary>
		public virtual int Update(string UserId, string Name, string ShortName, short UserLevel, short AppCertify, object Salt, object Password, DateTime PasswordUpdateTime, short PasswordEnabled, short UserScope, DateTime CreateTime, DateTime UpdateTime, object RSATokenUserId, object OTPSecretKey)
		{
			List<IDbDataParameter> p = new List<IDbDataParameter>();
			p.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			p.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 50, Name));
			p.Add(DatabaseFactory.CreateParameter("@ShortName", DbType.String, 6, ShortName));
			p.Add(DatabaseFactory.CreateParameter("@UserLevel", DbType.Int16, UserLevel));
			p.Add(DatabaseFactory.CreateParameter("@AppCertify", DbType.Int16, AppCertify));
			p.Add(DatabaseFactory.CreateParameter("@Salt", DbType.Binary, 8, Salt));
			p.Add(DatabaseFactory.CreateParameter("@Password", DbType.String, 128, Password));
			p.Add(DatabaseFactory.CreateParameter("@PasswordUpdateTime", DbType.DateTime, PasswordUpdateTime));
			p.Add(DatabaseFactory.CreateParameter("@PasswordEnabled", DbType.Int16, PasswordEnabled));
			p.Add(DatabaseFactory.CreateParameter("@UserScope", DbType.Int16, UserScope));
			p.Add(DatabaseFactory.CreateParameter("@CreateTime", DbType.DateTime, CreateTime));
			p.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			p.Add(DatabaseFactory.CreateParameter("@RSATokenUserId", DbType.String, 18, RSATokenUserId));
			p.Add(DatabaseFactory.CreateParameter("@OTPSecretKey", DbType.String, -1, OTPSecretKey));
			return ExecuteCommand(UpdateCommand, p);
		}

		/// <summary>
		/// Binds only UserId and runs DeleteCommand, the key-based delete.
		/// </summary>
		public virtual int Delete(string UserId)
		{
			List<IDbDataParameter> p = new List<IDbDataParameter>();
			p.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			return ExecuteCommand(DeleteCommand, p);
		}

		/// <summary>
		/// Runs DeleteAllCommand without parameters.
		/// </summary>
		public virtual int Delete()
		{
			return ExecuteCommand(DeleteAllCommand);
		}
	}
}
