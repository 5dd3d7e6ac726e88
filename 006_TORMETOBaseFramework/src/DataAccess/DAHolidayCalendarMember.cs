/*
 * Reads and writes holiday-calendar membership rows, each linking a calendar ID to a rule ID with
 * a member flag, through Common_App_HolidayCalendarMemberGateway. Queries start from a gateway
 * phrase and optionally add lock hints. AppendWherePhrase then adds CalendarId and RuleId filters
 * through a WhereQueryBuilder bound to the same StringBuilder. The query runs with the builder's
 * parameters, and CreateFromReader maps each row. The flag is a smallint in the table and a bool
 * in BEHolidayCalendarMember, converted on every read and write. Rows can be deleted by the pair
 * of IDs, by calendar or by rule.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Utility;
using ErrorMessages = TORMETO.BaseFramework.AppErrorMessages;

namespace TORMETO.BaseFramework.DataAccess
{
	///=================================================================================
	/// <summary>
	/// 休日カレンダー要素のデータアクセス層クラスです。
	/// </summary>
	///=================================================================================
	[ExceptionContext(DAHolidayCalendarMember.Info, DAHolidayCalendarMember.ErrCode, ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	class DAHolidayCalendarMember : ContextBoundObject
	{
	
		internal const string Info = "休日カレンダー要素";
		/// <summary>
		/// Shares the DAHOL code with DAHolidayCalendar.
		/// </summary>
		internal const string ErrCode = "DAHOL";

		//-------------------------------------------------------------------------
		// constructors
		//-------------------------------------------------------------------------

		///=================================================================================
		/// <summary>
		/// コンストラクタ
		/// </summary>
		///=================================================================================
		public DAHolidayCalendarMember()
		{
		}

		///=================================================================================
		/// <summary>
		/// 指定したデータリーダの現在レコードの内容を返します。
		/// </summary>
		/// <param name="reader">[in]データリーダ。</param>
		/// <returns>データリーダの現在レコードの内容を格納した業務エンティティ。</returns>
		///=================================================================================
		protected static BEHolidayCalendarMember CreateFromReader(IDataReader reader)
		{
			BEHolidayCalendarMember be = new BEHolidayCalendarMember();
			int index = 0;

			// Positional reads: CalendarId, then RuleId, then the flag.
			be.CalendarId = reader.GetInt32(index++);
			be.RuleId = reader.GetInt32(index++);
			// Any nonzero smallint reads as true, not only 1; the writes in Insert and Update
			// store 1 or 0.
			be.IsMember = reader.GetInt16(index++) != 0;

			return be;
		}

		///=================================================================================
		/// <summary>
		/// Where句文を構築します。
		/// </summary>
		/// <param name="whereQuery">[in,out]Where句ビルダー。</param>
		/// <param name="beCondition">[in]Where句文を生成するためのWhere句情報(<see cref="BEHolidayCalendarMemberCondition"/>)。</param>
		///=================================================================================
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEHolidayCalendarMemberCondition beCondition)
		{
			if (beCondition == null)
			{
				return;
			}

			// CalendarId
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.CalendarIdOperator, "CalendarId", beCondition.CalendarId, beCondition.CalendarIdCollection);

			// RuleId
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.RuleIdOperator, "RuleId", beCondition.RuleId, beCondition.RuleIdCollection);
		}

		///=================================================================================
		/// <summary>
		/// データを検索し、結果を業務エンティティ(<see cref="BEHolidayCalendarMember"/>)のコレクションに格納して返します。
		/// </summary>
		/// <param name="beCondition">[in]検索条件。</param>
		/// <returns>検索結果を格納した業務エンティティのコレクション。</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEHolidayCalendarMember> Select(BEHolidayCalendarMemberCondition beCondition, bool withUpdlock)
		{
			List<BEHolidayCalendarMember> ret = new List<BEHolidayCalendarMember>();

			Common_App_HolidayCalendarMemberGateway gw = new Common_App_HolidayCalendarMemberGateway();

			StringBuilder selectSql = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectSql);
			selectSql.Append(gw.SelectPhrase);
			if (withUpdlock)
			{
				// Placed right after the select phrase, before any WHERE text.
				selectSql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			if (beCondition != null)
			{
				// Where句文の構築
				AppendWherePhrase(whereQuery, beCondition);
			}

			if (withUpdlock)
			{
				// The second hint is appended last. No ORDER BY is added anywhere, so row order is
				// whatever the database returns.
				selectSql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			using (IDataReader reader = gw.ExecuteReader(selectSql, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					ret.Add(CreateFromReader(reader));
				}
			}

			return ret;
		}

		///=================================================================================
		/// <summary>
		/// データを検索し、結果を業務エンティティ(<see cref="BEHolidayCalendarMember"/>)のコレクションに格納して返します。
		/// </summary>
		/// <param name="beCondition">[in]検索条件。</param>
		/// <returns>検索結果を格納した業務エンティティのコレクション。</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEHolidayCalendarMember> Select(BEHolidayCalendarMemberCondition beCondition)
		{
			// A plain read without lock hints.
			return this.Select(beCondition, false);
		}

		///=================================================================================
		/// <summary>
		/// データをカウント方法「件数」で検索します
		/// </summary>
		/// <param name="beCondition">[in]検索条件。</param>
		/// <returns>検索で得られた件数</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int SelectCount(BEHolidayCalendarMemberCondition beCondition)
		{
			Common_App_HolidayCalendarMemberGateway gw = new Common_App_HolidayCalendarMemberGateway();

			StringBuilder selectSql = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectSql);
			selectSql.Append(gw.SelectCountPhrase);

			if (beCondition != null)
			{
				// Where句文の構築
				AppendWherePhrase(whereQuery, beCondition);
			}

			// Counts with the same filter Select would use, without lock hints.
			return (int)gw.ExecuteScalar(selectSql, whereQuery.Parameters);
		}

		///=================================================================================
		/// <summary>
		/// 休日カレンダー要素をDBに登録し、登録した情報を含む業務エンティティ(<see cref="BEHolidayCalendarMember"/>)を返します。
		/// </summary>
		/// <param name="beInsert">[in]休日カレンダー要素。</param>
		/// <returns>登録した休日カレンダー要素を含む業務エンティティ。</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual BEHolidayCalendarMember Insert(BEHolidayCalendarMember beInsert)
		{
			Common_App_HolidayCalendarMemberGateway gw = new Common_App_HolidayCalendarMemberGateway();

			// Nothing is generated or stamped here: the IDs already on the entity are written, and
			// the entity is returned unchanged.
			gw.Insert(
				beInsert.CalendarId
				, beInsert.RuleId
				, beInsert.IsMember ? (short)1 : (short)0
				);

			return beInsert;
		}

		///=================================================================================
		/// <summary>
		/// 指定した休日カレンダー要素を削除します。
		/// </summary>
		/// <param name="beDelete">[in]休日カレンダー要素。</param>
		/// <returns>削除した件数。</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Delete(BEHolidayCalendarMember beDelete)
		{
			Common_App_HolidayCalendarMemberGateway gw = new Common_App_HolidayCalendarMemberGateway();
			// Both IDs are passed and IsMember is not used, so a row is chosen by its calendar and
			// rule pair alone.
			int deletedCount = gw.Delete(beDelete.CalendarId, beDelete.RuleId);

			return deletedCount;
		}

		///=================================================================================
		/// <summary>
		/// 指定した休日カレンダーの要素を削除します。
		/// </summary>
		/// <param name="calendarId">[in]休日カレンダーID。</param>
		/// <returns>削除した件数。</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int DeleteByCalendarId(int calendarId)
		{
			Common_App_HolidayCalendarMemberGateway gw = new Common_App_HolidayCalendarMemberGateway();
			// Removes the member rows of one calendar whatever their rule.
			int deletedCount = gw.DeleteByCalendarId(calendarId);

			return deletedCount;
		}

		///=================================================================================
		/// <summary>
		/// 指定した休日規則の要素を削除します。
		/// </summary>
		/// <param name="ruleId">[in]休日規則ID。</param>
		/// <returns>削除した件数。</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int DeleteByRuleId(int ruleId)
		{
			Common_App_HolidayCalendarMemberGateway gw = new Common_App_HolidayCalendarMemberGateway();
			// It removes every membership row for that rule across all calendars.
			int deletedCount = gw.DeleteByRuleId(ruleId);

			return deletedCount;
		}

		///=================================================================================
		/// <summary>
		/// 指定した休日カレンダー要素を編集します。
		/// </summary>
		/// <param name="beUpdate">[in]休日カレンダー要素。</param>
		/// <param name="updatedCount">[out]更新した件数。</param>
		/// <returns>編集した休日カレンダー要素を含む業務エンティティ。</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual BEHolidayCalendarMember Update(BEHolidayCalendarMember beUpdate, out int updatedCount)
		{
			Common_App_HolidayCalendarMemberGateway gw = new Common_App_HolidayCalendarMemberGateway();
			// Passes both IDs and the flag as 1 or 0. The entity is returned as given whatever
			// updatedCount turns out to be.
			updatedCount = gw.Update(
				beUpdate.CalendarId
				, beUpdate.RuleId
				, beUpdate.IsMember ? (short)1 : (short)0
				);

			return beUpdate;
		}
	}
}
