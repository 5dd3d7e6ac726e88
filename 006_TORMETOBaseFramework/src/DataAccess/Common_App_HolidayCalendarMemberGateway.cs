/*
 * Reads and writes rows that link a holiday calendar to a holiday rule, through the shared
 * TableGateway base. Each row is addressed by the pair CalendarId and RuleId and carries an
 * IsMember value. Select, Insert and Update bind parameters for query or command text inherited
 * from the base class. The three delete methods write their own DELETE text against TableForArea
 * and differ only in which key columns they filter on. That lets a caller clear one pair, every
 * row for a calendar, or every row for a rule. Instances keep only the table name chosen at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Utility;
using ErrorMessages = TORMETO.BaseFramework.AppErrorMessages;

namespace TORMETO.BaseFramework.DataAccess
{
	///=================================================================================
	/// <summary>
	/// 休日カレンダー要素テーブルのテーブルゲートウェイクラスです。
	/// テーブルのアクセス処理で考慮が必要なプロパティのみやメソッドのオーバライドを行います。
	/// </summary>
	///=================================================================================
	internal class Common_App_HolidayCalendarMemberGateway : TableGateway
	{
		/// <summary>
		/// Default table name, returned through Table unless the string constructor replaced it.
		/// </summary>
		private string m_Table = "Common_App_HolidayCalendarMember";
		protected override string Table { get { return m_Table; } }

		/// <summary>
		/// Static and shared by all instances. IsMember is the only column outside the key.
		/// </summary>
		private static string[] s_Columns = new string[]
		{
			"CalendarId"
			, "RuleId"
			, "IsMember"
		};
		protected override string[] Columns { get { return s_Columns; } }

		//-------------------------------------------------------------------------
		// constructors
		//-------------------------------------------------------------------------

		///=================================================================================
		/// <summary>
		/// デフォルトコンストラクタです。
		/// </summary>
		///=================================================================================
		public Common_App_HolidayCalendarMemberGateway()
		{
		}

		///=================================================================================
		/// <summary>
		/// テーブル名を設定するコンストラクタです。
		/// </summary>
		/// <param name="table">テーブル名。</param>
		///=================================================================================
		public Common_App_HolidayCalendarMemberGateway(string table)
		{
			// Null or empty input keeps the default table name.
			if (!string.IsNullOrEmpty(table))
			{
				m_Table = table;
			}
		}

		//-------------------------------------------------------------------------
		// properties
		//-------------------------------------------------------------------------

		private static string[] s_Keys = new string[]
		{
			"CalendarId"
			, "RuleId"
		};
		/// <summary>
		/// Composite key. Select and Delete bind both columns, so Delete(3, 7) targets only the row
		/// with CalendarId 3 and RuleId 7.
		/// </summary>
		protected override string[] Keys { get { return s_Keys; } }

		//-------------------------------------------------------------------------
		// public methods
		//-------------------------------------------------------------------------

		///=================================================================================
		/// <summary>
		/// テーブルデータを検索し、データリーダを返します。
		/// </summary>
		/// <param name="calendarId">キー情報。</param>
		/// <param name="ruleId">キー情報。</param>
		/// <returns> データを持つクエリから返されるデータリーダ。テーブルにデータが存在しないときはデータを含まないデータリーダを返却。</returns>
		///=================================================================================
		public virtual IDataReader Select(int calendarId, int ruleId)
		{
			// Both key parameters are bound, named the same as the Keys entries. The base
			// SelectByKeysQuery supplies the text, and the caller must dispose the returned
			// reader.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@CalendarId", DbType.Int32, calendarId));
			parameters.Add(DatabaseFactory.CreateParameter("@RuleId", DbType.Int32, ruleId));

			return ExecuteReader(SelectByKeysQuery, parameters);
		}

		///=================================================================================
		/// <summary>
		/// テーブルデータを登録処理を実行します。
		/// </summary>
		/// <param name="calendarId">登録する値
		///<br><see cref="CalendarId"/>カラムに登録されます。</param>
		/// <param name="ruleId">登録する値
		///<br><see cref="RuleId"/>カラムに登録されます。</param>
		/// <param name="isMember">登録する値
		///<br><see cref="IsMember"/>カラムに登録されます。</param>
		/// <returns>登録に成功した件数</returns>
		///=================================================================================
		public virtual int Insert(
			object calendarId
			, object ruleId
			, object isMember
			)
		{
			// IsMember is bound as Int16, not as a boolean type. The caller must pass a value that
			// converts to a 16-bit integer, since nothing is converted here.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@CalendarId", DbType.Int32, calendarId));
			parameters.Add(DatabaseFactory.CreateParameter("@RuleId", DbType.Int32, ruleId));
			parameters.Add(DatabaseFactory.CreateParameter("@IsMember", DbType.Int16, isMember));

			return ExecuteCommand(InsertCommand, parameters);
		}

		///=================================================================================
		/// <summary>
		/// テーブルデータを編集処理を実行します。
		/// </summary>
		/// <param name="calendarId">編集する値
		///<br><see cref="CalendarId"/>カラムに登録されます。</param>
		/// <param name="ruleId">編集する値
		///<br><see cref="RuleId"/>カラムに登録されます。</param>
		/// <param name="isMember">編集する値
		///<br><see cref="IsMember"/>カラムに登録されます。</param>
		/// <returns>編集に成功した件数</returns>
		///=================================================================================
		public virtual int Update(
			object calendarId
			, object ruleId
			, object isMember
			)
		{
			// Same three parameters and types as Insert. The text is the base class's
			// UpdateCommand.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@CalendarId", DbType.Int32, calendarId));
			parameters.Add(DatabaseFactory.CreateParameter("@RuleId", DbType.Int32, ruleId));
			parameters.Add(DatabaseFactory.CreateParameter("@IsMember", DbType.Int16, isMember));

			return ExecuteCommand(UpdateCommand, parameters);
		}
		
		///=================================================================================
		/// <summary>
		/// 削除処理を実行します。
		/// </summary>
		/// <param name="calendarId">削除に使用するキー情報</param>
		/// <param name="ruleId">削除に使用するキー情報</param>
		/// <returns>削除された件数</returns>
		///=================================================================================
		public virtual int Delete(int calendarId, int ruleId)
		{
			// Filters on both key columns, so only the row with that exact pair is affected.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@CalendarId", DbType.Int32, calendarId));
			parameters.Add(DatabaseFactory.CreateParameter("@RuleId", DbType.Int32, ruleId));

			StringBuilder commandText = new StringBuilder("DELETE FROM " + TableForArea + " WHERE CalendarId = @CalendarId AND RuleId = @RuleId ");

			return ExecuteCommand(commandText, parameters);
		}

		///=================================================================================
		/// <summary>
		/// 削除処理を実行します。
		/// </summary>
		/// <param name="calendarId">削除に使用するキー情報</param>
		/// <returns>削除された件数</returns>
		///=================================================================================
		public virtual int DeleteByCalendarId(int calendarId)
		{
			// Filters on CalendarId alone. With rows (3, 7) and (3, 9), DeleteByCalendarId(3)
			// removes both whatever their RuleId, and the returned count covers both.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@CalendarId", DbType.Int32, calendarId));

			// RuleId is absent from this WHERE clause, which is what widens the delete to every
			// rule in the calendar.
			StringBuilder commandText = new StringBuilder("DELETE FROM " + TableForArea + " WHERE CalendarId = @CalendarId ");

			return ExecuteCommand(commandText, parameters);
		}

		///=================================================================================
		/// <summary>
		/// 削除処理を実行します。
		/// </summary>
		/// <param name="ruleId">削除に使用するキー情報(休日規則ID)</param>
		/// <returns>削除された件数</returns>
		///=================================================================================
		public virtual int DeleteByRuleId(int ruleId)
		{
			// Filters on RuleId alone, so the rule is removed from every calendar that lists it.
			// The count can be zero or more than one.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@RuleId", DbType.Int32, ruleId));

			// The table name comes from TableForArea, the same as the other delete methods in this
			// class.
			StringBuilder commandText = new StringBuilder("DELETE FROM " + TableForArea + " WHERE RuleId = @RuleId ");

			return ExecuteCommand(commandText, parameters);
		}
	}
}
