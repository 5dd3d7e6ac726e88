/*
 * Reads and writes holiday calendars (ID, code, name, update time) through
 * Common_App_HolidayCalendarGateway. Select and SelectCount both start from a gateway phrase and
 * pass the condition to AppendWherePhrase through a WhereQueryBuilder bound to the same
 * StringBuilder. They then run the text with the builder's parameters; Select also adds optional
 * lock hints and an ORDER BY. Insert takes a new ID from DAIdGenerator and stamps UpdateTime,
 * Update stamps UpdateTime, and both return the entity they were given.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.ApplicationIntegration;
using TORMETO.BaseFramework.DB;
using TORMETO.TypeLibrary;
using TORMETO.SaasClient2;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// 休日カレンダーデータアクセスクラスです。
	/// </summary>
	[ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
	[SessionContext(SessionMode.FullAuto)]
	[LoggingContext]
	public class DAHolidayCalendar : System.ContextBoundObject
	{
		internal	const	string	Info	= "休日カレンダー";
		/// <summary>
		/// Passed to ExceptionContext; DAHolidayCalendarMember uses the same code.
		/// </summary>
		internal	const	string	ErrCode	= "DAHOL";

		/// <summary>
		/// 休日カレンダーデータアクセスクラスの新しいインスタンスを初期化します。
		/// </summary>
		public DAHolidayCalendar()
		{
		}

		/// <summary>
		/// 指定されたリーダから、BEHolidayCalendarエンティティを生成し、
		/// 取得した 休日カレンダーエンティティを返します。
		/// </summary>
		/// <param name="reader">取得結果を返す IDataReader オブジェクト</param>
		/// <returns>創出された休日カレンダー エンティティ</returns>
		protected static BEHolidayCalendar CreateFromReader(IDataReader reader)
		{
			BEHolidayCalendar beHolidayCalendar	= new BEHolidayCalendar();
			int i	= 0;

			// Columns are read by position, so the query must return Id, Code, Name, UpdateTime in
			// that order.
			beHolidayCalendar.Id	=	reader.GetInt32(i++);
			beHolidayCalendar.Code	=	TableGateway.FromDBString(reader,i++);
			beHolidayCalendar.Name	=	TableGateway.FromDBString(reader,i++);
			beHolidayCalendar.UpdateTime	=	TableGateway.FromDBDateTime(reader,i++);

			return beHolidayCalendar;
		}

		/// <summary>
		/// WHERE句を追加します
		/// </summary>
		/// <remarks>
		/// <para>メソッド名</para><para>AppendWherePhrase メソッド</para>
		/// <para>概要</para><para>指定されたビルダにWHERE句を追加してください。</para>
		/// <para>引数</para><para>引数1.WhereQueryBuilder　オブジェクト</para>
		/// <para>引数2.抽出条件を表す BEHolidayCalendarCondition オブジェクト</para>
		/// <para>戻値</para><para>なし</para>
		/// </remarks>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEHolidayCalendarCondition beCondition)
		{
			if (beCondition == null)
			{
				return;
			}
			// The operator, the single value and the list are all passed, and
			// WhereQueryBuilderHelper decides what to emit. Code is bound with length 4.
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 4);
		}
   #region 検索

        /// <summary>
        /// 休日カレンダー情報を抽出条件を指定して取得します。
        /// <para>更新ロックを指定することもできます。</para>
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">更新ロックの有無</param>
        /// <returns>抽出結果を格納したBEHolidayCalendarのリスト</returns>
        [MethodException(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEHolidayCalendar> Select(BEHolidayCalendarCondition beCondition, bool withUpdlock)
        {
			List<BEHolidayCalendar> rs	= new List<BEHolidayCalendar>();
			Common_App_HolidayCalendarGateway gateway	= new Common_App_HolidayCalendarGateway();
            StringBuilder keySQL = new StringBuilder();
			// The builder writes into keySQL, so the WHERE text lands after whatever keySQL
			// already holds when AppendWherePhrase runs.
			WhereQueryBuilder builder	= new WhereQueryBuilder(keySQL);

			keySQL.Append(gateway.SelectPhrase);

			if (withUpdlock)
			{
				// This hint goes directly after the select phrase, before WHERE; the second hint
				// goes at the very end, after ORDER BY. Both are appended whenever withUpdlock is
				// true, so DatabaseFactory decides what text each one yields.
				keySQL.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			if ( beCondition != null)
			{
				AppendWherePhrase(builder, beCondition);
			}

			// オーダー句

			List<string> orderColumns	= new List<string>();

			// Code order is used when there is no condition or when OrderBy is CODE. Any other
			// OrderBy value leaves the query without an ORDER BY.
			if ( beCondition == null || beCondition.OrderBy == BEHolidayCalendarCondition.OrderBys.CODE )
			{
				orderColumns.AddRange(new string[] {"Code"});
			}

			if(orderColumns.Count > 0)
			{
				// Ascending unless a condition is given with OrderByDirection false; a null
				// condition sorts ascending.
				bool asc = !(beCondition != null && beCondition.OrderByDirection == false);

				StringBuilder sbOrder = new StringBuilder();
				sbOrder.Append(" ORDER BY ");
				// With the single column Code and asc false, this appends " ORDER BY " followed by
				// the text of GetOrderbyColumn("Code", false).
				sbOrder.Append(string.Join(", ",
					orderColumns.ConvertAll<string>(s0 =>
						TORMETO.BaseFramework.DB.DatabaseFactory.GetOrderbyColumn(s0, asc)).ToArray()));
				keySQL.Append(sbOrder.ToString());
			}

			if (withUpdlock)
			{
				keySQL.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			using (IDataReader reader = gateway.ExecuteReader(keySQL, builder.Parameters))
			{
				while (reader.Read())
				{
					rs.Add(CreateFromReader(reader));
				}
			}

			return rs;
		}

        /// <summary>
        /// 休日カレンダー情報を抽出条件を指定して取得します。
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>抽出結果を格納したBEHolidayCalendar</returns>
        [MethodException(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEHolidayCalendar> Select(BEHolidayCalendarCondition beCondition)
        {
			const bool noLock = false;

			return Select(beCondition, noLock);
        }

        /// <summary>
        /// 休日カレンダー情報を抽出条件を指定してレコード数を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>抽出したレコード数</returns>
        [MethodException(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(BEHolidayCalendarCondition beCondition)
        {
        	Common_App_HolidayCalendarGateway gateway	= new Common_App_HolidayCalendarGateway();
            StringBuilder keySQL = new StringBuilder();
			WhereQueryBuilder builder	= new WhereQueryBuilder(keySQL);

			keySQL.Append(gateway.SelectCountPhrase);

			if ( beCondition != null)
			{
				AppendWherePhrase(builder, beCondition);
			}

			// Counts with the same filter Select would use, but without lock hints or ordering.
			return (int)gateway.ExecuteScalar(keySQL, builder.Parameters);
		}

   #endregion
   #region 追加

        /// <summary>
        /// 休日カレンダー情報を追加します。
        /// </summary>
        /// <param name="beInsert">追加内容を格納したBEHolidayCalendar</param>
        [MethodException(ExceptionVerbType.Insert), TransactionSupport(TransactionMode.Supported)]
        public virtual BEHolidayCalendar Insert(BEHolidayCalendar beInsert)
        {
        	Common_App_HolidayCalendarGateway gateway	= new Common_App_HolidayCalendarGateway();

			DAIdGenerator idGenerator = new DAIdGenerator();
			// The ID is taken before the insert and written onto beInsert, so the caller sees it
			// even though nothing is read back from the table.
			beInsert.Id	= idGenerator.New("Common_App_HolidayCalendar");

			// UpdateTime is set to local now on the caller's entity and converted with
			// ToDBDateTime for the gateway.
			beInsert.UpdateTime	= System.DateTime.Now;

			gateway.Insert(beInsert.Id,
						beInsert.Code,
						beInsert.Name,
						TableGateway.ToDBDateTime(beInsert.UpdateTime));

			return beInsert;
        }

   #endregion
   #region 削除

        /// <summary>
        /// 休日カレンダー情報を削除します。
        /// </summary>
        /// <param name="beDelete">削除条件を格納したBEHolidayCalendar</param>
        [MethodException(ExceptionVerbType.Delete), TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BEHolidayCalendar beDelete)
        {
        	Common_App_HolidayCalendarGateway gateway	= new Common_App_HolidayCalendarGateway();

			// Only Id identifies the row; Code and Name are not used.
			return gateway.Delete(beDelete.Id);
        }

        /// <summary>
        /// 休日カレンダー情報を削除します。
        /// </summary>
        /// <param name="id">削除するデータのカレンダーID</param>
        [MethodException(ExceptionVerbType.Delete), TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(int id)
        {
        	Common_App_HolidayCalendarGateway gateway	= new Common_App_HolidayCalendarGateway();

			return gateway.Delete(id);
        }

   #endregion
   #region 更新

        /// <summary>
        /// 休日カレンダー情報を更新します。
        /// </summary>
        /// <param name="beUpdate">更新内容を格納したBEHolidayCalendar</param>
        [MethodException(ExceptionVerbType.Update), TransactionSupport(TransactionMode.Supported)]
        public virtual BEHolidayCalendar Update(BEHolidayCalendar beUpdate, out int updatedCount)
        {
        	Common_App_HolidayCalendarGateway gateway	= new Common_App_HolidayCalendarGateway();

			// UpdateTime changes on the entity even when no row matches, so callers check
			// updatedCount, the gateway's result, for 0.
			beUpdate.UpdateTime	= System.DateTime.Now;

			updatedCount = gateway.Update(beUpdate.Id,
						beUpdate.Code,
						beUpdate.Name,
						TableGateway.ToDBDateTime(beUpdate.UpdateTime));

			return beUpdate;
        }

   	#endregion
	}
}
