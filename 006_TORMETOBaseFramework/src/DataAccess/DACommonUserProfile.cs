/*
 * Carries out user profile reads and writes for one application at a time, turning profile
 * entities and search conditions into calls on Common_App_UserProfileGateway. Select assembles its
 * own SQL text from the gateway's select phrase, optional lock hints and a WHERE clause, then maps
 * each row through CreateFromReader. The write methods stamp the entity's UpdateTime and forward
 * its key fields to the matching gateway method. Each call creates a fresh gateway, and the class
 * keeps no state beyond constants; the attributes on the class and methods declare exception,
 * logging, session and transaction settings.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// ユーザープロファイル情報のデータベース処理を行うクラスです。
	/// </summary>
	[ExceptionContext("ユーザープロファイル", "DAUSP000900", ServerLayerType.DataAccess)]
	[LoggingContext()]
	[SessionContext(SessionMode.FullAuto)]
	internal class DACommonUserProfile : System.ContextBoundObject
	{
		#region 定数
		/// <summary>
		/// Subject matches the first argument of the ExceptionContext attribute, and Code is the
		/// prefix of its message code.
		/// </summary>
		internal const string Subject = "ユーザープロファイル";
		internal const string Code = "DAUSP";
		#endregion

		/// <summary>
		/// ユーザープロファイル情報の検索を行います。
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beCondition">ユーザープロファイルの検索条件</param>
		/// <param name="withUpdlock">trueなら、排他ロックつきで選択する</param>
		/// <param name="ignoreContents">trueならユーザープロファイルの内容を読み込まない</param>
		/// <returns>検索結果を格納したリストを返します。</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BECommonUserProfile> Select(string appId, BECommonUserProfileCondition beCondition, bool withUpdlock, bool ignoreContents)
		{
			List<BECommonUserProfile> result = new List<BECommonUserProfile>();

			// データベース処理クラスのインスタンスを取得する
			Common_App_UserProfileGateway dbSetLaboOut = new Common_App_UserProfileGateway();
			// The WHERE builder is constructed over this same StringBuilder, so the order of
			// appends below fixes the SQL text: select phrase, SQL Server hint, WHERE conditions,
			// PostgreSQL hint.
			StringBuilder sb = new StringBuilder();
			WhereQueryBuilder builder = new WhereQueryBuilder(sb);

			// SQL文字列の作成
			sb.Append(dbSetLaboOut.SelectPhrase);

			// Both hints hang on the same flag but go in different places, as each database's
			// syntax requires: the SQL Server table hint right after the select phrase, and the
			// PostgreSQL FOR UPDATE clause after the WHERE clause.
			if (withUpdlock)
                sb.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));

			// WHERE句
			this.AppendWherePhrase(appId, beCondition, builder);

			if (withUpdlock)
                sb.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));

			// The parameters that the builder collected while writing the WHERE clause are passed
			// along with the text; the using block closes the reader even if mapping a row throws.
			using (IDataReader reader = dbSetLaboOut.ExecuteReader(sb, builder.Parameters))
			{
				while (reader.Read())
				{
					result.Add(this.CreateFromReader(reader, ignoreContents));
				}
			}

			// The result is an empty list, not null, when no row matches.
			return result;
		}

		/// <summary>
		/// パラメータ値とWHERE句の文字列を追加する。
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beCondition">ユーザープロファイルの検索条件</param>
		/// <param name="builder">WHERE句の文字列ビルダー</param>
		protected void AppendWherePhrase(string appId, BECommonUserProfileCondition beCondition, WhereQueryBuilder builder)
		{
			// アプリケーションIDは必ず条件に加える
			builder.AppendString("AppId", appId, 10);

			// With no condition only the AppId filter applies, so the query covers every profile
			// of the application.
			if (beCondition == null)
				return;

			// The lengths 10, 90 and 20 match the parameter sizes the gateway uses for the same
			// columns.
			builder.AppendString("UserId", beCondition.UserId, 90);
			builder.AppendString("DataArea", beCondition.DataArea, 20);
			builder.AppendString("ProfileKey", beCondition.ProfileKey, 20);
		}

		/// <summary>
		/// IDataRecordからエンティティを作成する
		/// </summary>
		/// <param name="reader">作成元のリーダ</param>
		/// <param name="ignoreContents">trueならユーザープロファイルの内容を読み込まない</param>
		/// <returns>作成されたユーザープロファイルエンティティ</returns>
		protected BECommonUserProfile CreateFromReader(IDataReader reader, bool ignoreContents)
		{
			BECommonUserProfile result = new BECommonUserProfile();
			// Columns are read by ordinal, so i must step past every column even when its value is
			// not kept; a missed increment would shift every later read by one.
			int i = 0;

			// getStringは読み飛ばすだけ							
			reader.GetString(i++);				
			// Position 0 holds AppId, which was read and dropped above and is not stored on the
			// entity.
			result.UserId = TableGateway.FromDBString(reader, i++); 		
			result.DataArea = TableGateway.FromDBString(reader, i++); 		
			result.ProfileKey = TableGateway.FromDBString(reader, i++); 			
			// Example: with ignoreContents true, i reads the keys at 1, 2 and 3, then steps from 4
			// to 5 without reading, and UpdateTime is still taken from position 5, while
			// UserProfile keeps the entity's default.
			if (ignoreContents)
			{
				i++;
			}
			else
			{
				result.UserProfile = TableGateway.FromDBString(reader, i++); 		
			}
			result.UpdateTime = reader.GetDateTime(i++); 		

			return result;
		}

		/// <summary>
		/// ユーザープロファイル情報の挿入を行います。
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beUserProfile">ユーザープロファイル</param>
		/// <returns>挿入したレコードの数を返します。</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Insert(string appId, BECommonUserProfile beUserProfile)
		{
			// データベース処理クラスのインスタンスを取得する
			Common_App_UserProfileGateway dbCommon_App_UserProfile = new Common_App_UserProfileGateway();

			// Overwrites the caller's entity with the current local time before the insert, so
			// after the call the object holds the timestamp that was written.
			beUserProfile.UpdateTime = System.DateTime.Now;

			// インサートSQLを発行する。	
			int affected = dbCommon_App_UserProfile.Insert(appId, beUserProfile.UserId, beUserProfile.DataArea
				, beUserProfile.ProfileKey, beUserProfile.UserProfile, beUserProfile.UpdateTime);

			return affected;
		}

		/// <summary>
		/// ユーザープロファイル情報の更新を行います。
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beUserProfile">ユーザープロファイルエンティティ</param>
		/// <returns>変更したレコードの数を返します。</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Update(string appId, BECommonUserProfile beUserProfile)
		{
			// データベース処理クラスのインスタンスを取得する
			Common_App_UserProfileGateway dbCommon_App_UserProfile = new Common_App_UserProfileGateway();

			// Stamped the same way as in Insert; the caller's entity keeps the new time even when
			// the gateway reports no rows changed.
			beUserProfile.UpdateTime = System.DateTime.Now;

			int updated = 	
				dbCommon_App_UserProfile.Update(appId,beUserProfile.UserId, beUserProfile.DataArea						
				, beUserProfile.ProfileKey, beUserProfile.UserProfile, beUserProfile.UpdateTime);

			return updated;
		}

		/// <summary>
		/// ユーザープロファイル情報の削除を行います。
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beUserProfile">ユーザープロファイルエンティティ</param>
		/// <returns>削除データの件数を返します。</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Delete(string appId, BECommonUserProfile beUserProfile)
		{
            // Only appId and the entity's three key fields are used; its UserProfile and
            // UpdateTime play no part.
            return new Common_App_UserProfileGateway().Delete(
                appId, beUserProfile.UserId, beUserProfile.DataArea, beUserProfile.ProfileKey);
		}

		/// <summary>
		/// ユーザーを指定してユーザープロファイル情報を削除する。
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="userId">ユーザーID</param>
		/// <returns>削除データの件数を返します。</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int DeleteByUser(string appId, string userId)
		{
			Common_App_UserProfileGateway gateWay = new Common_App_UserProfileGateway();
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			// The gateway offers deletes only by all four keys, by AppId, or for the whole table,
			// so this AppId-and-UserId delete is written here as SQL; it removes every DataArea
			// and ProfileKey row of that user.
			string query = string.Format("DELETE FROM {0} WHERE (AppId = @AppId) AND (UserId = @UserId)", gateWay.TableName);
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId));
			parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, userId));

			// Runs through a new Database instance with the parameters as an array, returning the
			// count from ExecuteCommand.
			return new Database().ExecuteCommand(query, parameters.ToArray());
		}

		/// <summary>
		/// アプリケーションに紐づく情報を一括で削除する。
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <returns>削除データの件数を返します。</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int DeleteAll(string appId)
		{
			// Deletes every profile row of the application through the gateway's AppId-only
			// delete.
			return new Common_App_UserProfileGateway().Delete(appId);
		}

	}
}
