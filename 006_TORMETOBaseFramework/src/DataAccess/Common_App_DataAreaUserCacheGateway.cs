/*
 * Reads and writes rows of one per-user cache table, keyed by data area, application and user.
 * Each public method builds a list of typed parameters and hands it to one of the query or command
 * members inherited from TableGateway. Select returns an open reader, and Insert, Update and the
 * Delete overloads return the int from ExecuteCommand. The Table, Columns and Keys overrides give
 * the base class this class's static table name, column list and key list.
 */
using System;
using TORMETO.BaseFramework.DB;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// Common_App_DataAreaUserCacheの検索、登録、更新、削除用プロパティ＆メソッドを集めたクラス
	/// </summary>
	internal class Common_App_DataAreaUserCacheGateway : TableGateway
	{
		/// <summary>
		/// テーブル名
		/// </summary>
		private static string s_Table = "Common_App_DataAreaUserCache";

		/// <summary>
		/// 全ての列名を返します 
		/// </summary>
		private static string[] s_Columns = new string[]
		{
			 "DataAreaName"
			,"AppId"
			,"UserId"
			,"LastAccessTime"
			,"UpdateTime"
			,"IdCache"
			,"NameCache"
			,"ShortNameCache"
			,"AppCertifyCache"
			,"AppUserLevelCache"
			,"ProgramLevelCache"
			,"ProgramLevelNameCache"
			,"StatusCache"
			,"UpdateTimeCache"
		};
	
		/// <summary>
		/// キーとして扱う列名を返します 
		/// </summary>
		private static string[] s_Keys = new string[]
		{
			 "DataAreaName"
			,"AppId"
			,"UserId"
		};

		/// <summary>
		/// テーブル名の取得
		/// </summary>
		protected override string Table{ get { return s_Table; } }

		/// <summary>
		/// 列名の取得
		/// </summary>
		protected override string[] Columns { get { return s_Columns; } }

		/// <summary>
		/// Keyとして使われる列名の取得
		/// </summary>
		protected override string[] Keys { get { return s_Keys; } }


		/// <summary>
		/// SELECT文
		/// </summary>
		public virtual IDataReader Select(string DataAreaName, string AppId, string UserId)
		{
			// Binds the three key columns, in the same order as s_Keys, with maximum lengths of
			// 20, 10 and 90 characters; the same sizes recur in every method below.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@DataAreaName", DbType.String, 20, DataAreaName));
			paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			paramList.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));

			// The reader is returned still open, and IDataReader is IDisposable, so the caller
			// owns it and must dispose it, for example with a using block.
			return ExecuteReader(SelectByKeysQuery, paramList);
		}


		/// <summary>
		/// INSERT文
		/// </summary>
		public virtual int Insert(
			  object DataAreaName
			, object AppId
			, object UserId
			, object LastAccessTime
			, object UpdateTime
			, object IdCache
			, object NameCache
			, object ShortNameCache
			, object AppCertifyCache
			, object AppUserLevelCache
			, object ProgramLevelCache
			, object ProgramLevelNameCache
			, object StatusCache
			, object UpdateTimeCache
		)
		{
			// Parameters follow the order of s_Columns, one for each of the 14 columns; string
			// columns carry a size, while DateTime and integer columns are created without one.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@DataAreaName", DbType.String, 20, DataAreaName));
			paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			paramList.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			paramList.Add(DatabaseFactory.CreateParameter("@LastAccessTime", DbType.DateTime, LastAccessTime));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			// IdCache is bound as a 32-bit integer, whereas the certify, level and status caches
			// below are bound as 16-bit integers; values passed as object must fit these types.
			paramList.Add(DatabaseFactory.CreateParameter("@IdCache", DbType.Int32, IdCache));
			paramList.Add(DatabaseFactory.CreateParameter("@NameCache", DbType.String, 50, NameCache));
			paramList.Add(DatabaseFactory.CreateParameter("@ShortNameCache", DbType.String, 6, ShortNameCache));
			paramList.Add(DatabaseFactory.CreateParameter("@AppCertifyCache", DbType.Int16, AppCertifyCache));
			paramList.Add(DatabaseFactory.CreateParameter("@AppUserLevelCache", DbType.Int16, AppUserLevelCache));
			paramList.Add(DatabaseFactory.CreateParameter("@ProgramLevelCache", DbType.Int16, ProgramLevelCache));
			paramList.Add(DatabaseFactory.CreateParameter("@ProgramLevelNameCache", DbType.String, 20, ProgramLevelNameCache));
			paramList.Add(DatabaseFactory.CreateParameter("@StatusCache", DbType.Int16, StatusCache));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTimeCache", DbType.DateTime, UpdateTimeCache));

			// The int result is whatever ExecuteCommand reports for the inherited insert command.
			return ExecuteCommand(InsertCommand, paramList);
		}

		/// <summary>
		/// UPDATE文
		/// </summary>
		public virtual int Update(
			  object DataAreaName
			, object AppId
			, object UserId
			, object LastAccessTime
			, object UpdateTime
			, object IdCache
			, object NameCache
			, object ShortNameCache
			, object AppCertifyCache
			, object AppUserLevelCache
			, object ProgramLevelCache
			, object ProgramLevelNameCache
			, object StatusCache
			, object UpdateTimeCache
		)
		{
			// This parameter list is identical to the one in Insert, so a change to a column's
			// type or size must be made in both places.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@DataAreaName", DbType.String, 20, DataAreaName));
			paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			paramList.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			paramList.Add(DatabaseFactory.CreateParameter("@LastAccessTime", DbType.DateTime, LastAccessTime));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
			paramList.Add(DatabaseFactory.CreateParameter("@IdCache", DbType.Int32, IdCache));
			paramList.Add(DatabaseFactory.CreateParameter("@NameCache", DbType.String, 50, NameCache));
			paramList.Add(DatabaseFactory.CreateParameter("@ShortNameCache", DbType.String, 6, ShortNameCache));
			paramList.Add(DatabaseFactory.CreateParameter("@AppCertifyCache", DbType.Int16, AppCertifyCache));
			paramList.Add(DatabaseFactory.CreateParameter("@AppUserLevelCache", DbType.Int16, AppUserLevelCache));
			paramList.Add(DatabaseFactory.CreateParameter("@ProgramLevelCache", DbType.Int16, ProgramLevelCache));
			paramList.Add(DatabaseFactory.CreateParameter("@ProgramLevelNameCache", DbType.String, 20, ProgramLevelNameCache));
			paramList.Add(DatabaseFactory.CreateParameter("@StatusCache", DbType.Int16, StatusCache));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTimeCache", DbType.DateTime, UpdateTimeCache));

			// The three key parameters select the row, and the others carry the new values, all
			// bound under the same names as in Insert.
			return ExecuteCommand(UpdateCommand, paramList);
		}

		/// <summary>
		/// DELETE文
		/// </summary>
		public virtual int Delete(string DataAreaName, string AppId, string UserId)
		{
			// Removes the row that matches all three keys.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@DataAreaName", DbType.String, 20, DataAreaName));
			paramList.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			paramList.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));

			return ExecuteCommand(DeleteCommand, paramList);
		}

		/// <summary>
		/// DELETE文
		/// </summary>
		public virtual int Delete(string DataAreaName)
		{
			// Binds only DataAreaName, the first entry of s_Keys, for the inherited first-key
			// delete command, so AppId and UserId play no part.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@DataAreaName", DbType.String, 20, DataAreaName));

			return ExecuteCommand(DeleteByFirstKeyCommand, paramList);
		}

		/// <summary>
		/// DELETE文
		/// </summary>
		public virtual int Delete()
		{
			// Takes no parameters and runs the inherited delete-all command.
			return ExecuteCommand(DeleteAllCommand);
		}

	}
}
