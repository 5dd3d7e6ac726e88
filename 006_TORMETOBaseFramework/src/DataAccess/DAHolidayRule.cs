/*
 * Handles holiday rule data access for BEHolidayRule entities on top of
 * Common_App_HolidayRuleGateway. Each method creates its own gateway. Reads assemble SQL in a
 * StringBuilder that a WhereQueryBuilder shares, then map each row by position through
 * CreateFromReader. Writes turn entity fields into the integer and string forms the gateway binds.
 * Insert draws a new Id from DAIdGenerator and stamps UpdateTime, and Update stamps UpdateTime
 * too, so both change the entity passed in before returning it.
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
	/// 休日規則のデータアクセス層クラスです。
	/// </summary>
	///=================================================================================
	[ExceptionContext(DAHolidayRule.Info, DAHolidayRule.ErrCode, ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	public class DAHolidayRule : ContextBoundObject
	{
	
		/// <summary>
		/// Info and ErrCode are constants because the ExceptionContext attribute on this class
		/// takes them as arguments.
		/// </summary>
		internal const string Info = "休日規則";
		internal const string ErrCode = "DAHOL";

		//-------------------------------------------------------------------------
		// constructors
		//-------------------------------------------------------------------------

		///=================================================================================
		/// <summary>
		/// コンストラクタ
		/// </summary>
		///=================================================================================
		public DAHolidayRule()
		{
		}

		///=================================================================================
		/// <summary>
		/// 指定したデータリーダの現在レコードの内容を返します。
		/// </summary>
		/// <param name="reader">[in]データリーダ。</param>
		/// <returns>データリーダの現在レコードの内容を格納した業務エンティティ。</returns>
		///=================================================================================
		protected static BEHolidayRule CreateFromReader(IDataReader reader)
		{
			// The reader must be positioned on a row whose columns come in the gateway's Columns
			// order.
			BEHolidayRule be = new BEHolidayRule();
			int index = 0;

			// index++ yields the current position and then advances it, so Id is read from 0,
			// HolidayCode from 1, and on to UpdateTime at 12. Reordering any line shifts every
			// field after it.
			be.Id = reader.GetInt32(index++);
			be.HolidayCode = TableGateway.FromDBString(reader, index++);
			be.Name = TableGateway.FromDBString(reader, index++);
			// IsLegal is read through FromDBBool, while Insert and Update write it as 1 or 0.
			be.IsLegal = TORMETO.BaseFramework.DB.TableGateway.FromDBBool(reader, index++);
			// These casts read 16-bit integers, matching the Int16 parameters used on write. A
			// cast to an enum does not check that the number is a defined member, so an unexpected
			// stored value passes through unchanged.
			be.HolidayType = (HolidayType)reader.GetInt16(index++);
			be.Substitute = (HolidaySubstituteType)reader.GetInt16(index++);
			be.StartDate = reader.GetInt32(index++);
			be.EndDate = reader.GetInt32(index++);
			be.DateType = (HolidayRuleDateType)reader.GetInt16(index++);
			be.Date = reader.GetInt32(index++);
			be.WeekIndex = (WeekIndex)reader.GetInt16(index++);
			be.DayOfWeek = (DayOfWeek)reader.GetInt16(index++);
            be.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

			return be;
		}

		///=================================================================================
		/// <summary>
		/// Where句文を構築します。
		/// </summary>
		/// <param name="whereQuery">[in,out]Where句ビルダー。</param>
		/// <param name="beCondition">[in]Where句文を生成するためのWhere句情報(<see cref="BEHolidayRuleCondition"/>)。</param>
		///=================================================================================
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEHolidayRuleCondition beCondition)
		{
			// A null condition adds nothing. Otherwise six columns can contribute conditions: Id,
			// HolidayCode (with length 4, the same size as the gateway's parameter), IsLegal,
			// HolidayType, StartDate and EndDate. IsLegal is passed as 1 or 0 with no collection.
			// No condition is built for Name, Substitute, DateType, Date, WeekIndex, DayOfWeek or
			// UpdateTime.
			if (beCondition == null)
			{
				return;
			}

			// ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);

			// Code
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.HolidayCodeOperator, "HolidayCode", beCondition.HolidayCode, beCondition.HolidayCodeCollection, 4);

			// IsLegal
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IsLegalOperator, "IsLegal", beCondition.IsLegal ? 1 : 0, (List<int>)null);

            // HolidayType
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.HolidayTypeOperator, "HolidayType", beCondition.HolidayType, beCondition.HolidayTypeCollection);

			// StartDate
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.StartDateOperator, "StartDate", beCondition.StartDate, beCondition.StartDateCollection);

			// EndDate
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.EndDateOperator, "EndDate", beCondition.EndDate, beCondition.EndDateCollection);

		}

		///=================================================================================
		/// <summary>
		/// データを検索し、結果を業務エンティティ(<see cref="BEHolidayRule"/>)のコレクションに格納して返します。
		/// </summary>
		/// <param name="beCondition">[in]検索条件。</param>
		/// <returns>検索結果を格納した業務エンティティのコレクション。</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEHolidayRule> Select(BEHolidayRuleCondition beCondition, bool withUpdlock)
		{
            // The list is returned even when no row matches, so callers receive an empty list
            // rather than null.
            List<BEHolidayRule> ret = new List<BEHolidayRule>();

			Common_App_HolidayRuleGateway gw = new Common_App_HolidayRuleGateway();
			
			StringBuilder selectSql = new StringBuilder();
			// The builder is given selectSql itself, and its Parameters go with that text. The
			// select phrase is therefore appended first so the conditions land after it.
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectSql);
			selectSql.Append(gw.SelectPhrase);
			// With withUpdlock set, the SQL Server hint is placed directly after the select
			// phrase, ahead of any WHERE text.
			if (withUpdlock)
			{
				selectSql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			// With a null condition no WHERE text is added, so every row of the table is read.
			if(beCondition != null)
			{
				// Where句文の構築
				AppendWherePhrase(whereQuery, beCondition);
			}

			// The PostgreSQL hint is appended last, after the WHERE text, whenever withUpdlock is
			// set.
			if (withUpdlock)
			{
				selectSql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// The using block closes the reader after the loop. Rows are added in the order the
			// reader returns them, and no ORDER BY is added here.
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
		/// データを検索し、結果を業務エンティティ(<see cref="BEHolidayRule"/>)のコレクションに格納して返します。
		/// </summary>
		/// <param name="beCondition">[in]検索条件。</param>
		/// <returns>検索結果を格納した業務エンティティのコレクション。</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEHolidayRule> Select(BEHolidayRuleCondition beCondition)
		{
			// Delegates to the main overload with withUpdlock false, so neither lock hint is
			// appended.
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
		public virtual int SelectCount(BEHolidayRuleCondition beCondition)
		{
			// Builds the same WHERE text as Select, but on the count phrase and without lock
			// hints.
			Common_App_HolidayRuleGateway gw = new Common_App_HolidayRuleGateway();
			
			StringBuilder selectSql = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectSql);
			selectSql.Append(gw.SelectCountPhrase);

			if(beCondition != null)
			{
				// Where句文の構築
				AppendWherePhrase(whereQuery, beCondition);
			}

			// This is an unboxing cast, so the scalar must come back as a boxed int. A null or
			// differently typed result throws.
			return (int)gw.ExecuteScalar(selectSql, whereQuery.Parameters);
		}

		///=================================================================================
		/// <summary>
		/// 休日規則をDBに登録し、登録した情報を含む業務エンティティ(<see cref="BEHolidayRule"/>)を返します。
		/// </summary>
		/// <param name="beInsert">[in]休日規則。</param>
		/// <returns>登録した休日規則を含む業務エンティティ。</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual BEHolidayRule Insert(BEHolidayRule beInsert)
		{
			Common_App_HolidayRuleGateway gw = new Common_App_HolidayRuleGateway();
			
			// Any Id already on the entity is overwritten by a new one from DAIdGenerator,
			// requested under the table name.
			beInsert.Id = new TORMETO.BaseFramework.DataAccess.DAIdGenerator().New("Common_App_HolidayRule");
            // Local time is stamped on the entity before the write, so the stored value and the
            // returned entity match.
            beInsert.UpdateTime = DateTime.Now;

			// Booleans become 1 or 0 and enums become short to fit the gateway's Int16 parameters.
			// Strings and the timestamp go through the TableGateway ToDB helpers.
			gw.Insert(
				beInsert.Id
				, TableGateway.ToDBString(beInsert.HolidayCode)
				, TableGateway.ToDBString(beInsert.Name)
				, beInsert.IsLegal ? 1 : 0
				, (short)beInsert.HolidayType
				, (short)beInsert.Substitute
				, beInsert.StartDate
				, beInsert.EndDate
				, (short)beInsert.DateType
				, beInsert.Date
				, (short)beInsert.WeekIndex
				, (short)beInsert.DayOfWeek
                , TableGateway.ToDBDateTime(beInsert.UpdateTime)
			);

			// Returns the same instance it received, now carrying the generated Id and UpdateTime.
			return beInsert;
		}

		///=================================================================================
		/// <summary>
		/// 指定した休日規則を削除します。
		/// </summary>
		/// <param name="beDelete">[in]休日規則。</param>
		/// <returns>削除した件数。</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Delete(BEHolidayRule beDelete)
		{
			Common_App_HolidayRuleGateway gw = new Common_App_HolidayRuleGateway();
			// Only the entity's Id is used; its other fields do not affect which row is deleted.
			int deletedCount = gw.Delete(beDelete.Id);

			return deletedCount;
		}

		///=================================================================================
		/// <summary>
		/// 指定した休日規則を削除します。
		/// </summary>
		/// <param name="id">[in]休日規則ID。</param>
		/// <returns>削除した件数。</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Delete(int id)
		{
			Common_App_HolidayRuleGateway gw = new Common_App_HolidayRuleGateway();
			// Same gateway call as the entity overload, taking the id directly.
			int deletedCount = gw.Delete(id);

			return deletedCount;
		}

		///=================================================================================
		/// <summary>
		/// 指定した休日規則を編集します。
		/// </summary>
		/// <param name="beUpdate">[in]休日規則。</param>
		/// <param name="updatedCount">[out]更新した件数。</param>
		/// <returns>編集した休日規則を含む業務エンティティ。</returns>
		///=================================================================================
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual BEHolidayRule Update(BEHolidayRule beUpdate, out int updatedCount)
		{
			Common_App_HolidayRuleGateway gw = new Common_App_HolidayRuleGateway();
            // The entity's timestamp is replaced before the write, whatever value it held.
            beUpdate.UpdateTime = DateTime.Now;
			// The gateway's return value goes to updatedCount. The entity's own fields are sent as
			// given, including Id, which the gateway binds as @Id.
			updatedCount = gw.Update(
				beUpdate.Id
				, TableGateway.ToDBString(beUpdate.HolidayCode)
				, TableGateway.ToDBString(beUpdate.Name)
				, beUpdate.IsLegal ? 1 : 0
				, (short)beUpdate.HolidayType
				, (short)beUpdate.Substitute
				, beUpdate.StartDate
				, beUpdate.EndDate
				, (short)beUpdate.DateType
				, beUpdate.Date
				, (short)beUpdate.WeekIndex
				, (short)beUpdate.DayOfWeek
                , TableGateway.ToDBDateTime(beUpdate.UpdateTime)
			);

			// The entity is returned with its new UpdateTime whether or not updatedCount shows a
			// row was changed.
			return beUpdate;
		}
	}
}
