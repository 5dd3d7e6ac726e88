/*
 * Maintains holiday calendar master records: create, modify, erase, change code, search, get by id
 * and count. Each public method of BCHolidayCalendar follows the same path. It wraps a new result
 * in a BCHolidayCalendarMethodContext, sets the target, condition or id and a method code, and
 * registers constraint objects. It then runs CheckConstraints, returns at once on error, and
 * otherwise calls the matching context method, which works through data-access objects for
 * calendars, member rows and holiday rules. User holidays are rules linked by member rows with
 * IsMember true, while a member row with IsMember false marks a shared legal holiday as excluded
 * from that calendar. Violations of the unique code key and of listed foreign keys become
 * constraint errors, and after a successful write the code and name are set as operation-log
 * summary values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.ApplicationIntegrationService;
using TORMETO.BaseFramework.Service.AccessControl;
using TORMETO.BaseFramework.Service.AccessControl.DataAccess;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.DataSource.ObjectAccessor;
using TORMETO.DataSource.ObjectAccessor.Data;
using TORMETO.BaseFramework.BusinessEntity;
using TORMETO.BaseFramework.InternalService;
using TORMETO.BaseFramework.BusinessManager;
using TORMETO.TrxLogManager;
using TORMETO.SLib;

namespace TORMETO.BaseFramework.BusinessComponent
{
#region 休日カレンダー
	#region Context Attribute

	[ExceptionContextAttribute("休日カレンダー", "BCHOL", ServerLayerType.BusinessComponent)]
	[LoggingContextAttribute()]
	[SessionContextAttribute(SessionMode.FullAuto)]
	[OperationLogContextAttribute()]

	#endregion

	/// <summary>
	/// BC：休日カレンダー
	/// </summary>
	public class BCHolidayCalendar : BusinessComponentBase, IBCHolidayCalendar, IBCHolidayCalendarInternal
	{
		/// <summary>
		/// Info and ErrCode repeat the name and code given to the ExceptionContextAttribute on this
		/// class.
		/// </summary>
		internal const string Info = "休日カレンダー";
		internal const string ErrCode = "BCHOL";
		internal const string ExpErrCode = "900";

		/// <summary>
		/// Each method's MethodExceptionAttribute ErrCode is its method code followed by
		/// ExpErrCode, e.g. Create gives BCHOL010 + 900 = BCHOL010900, and GetCount gives
		/// BCHOL070900.
		/// </summary>
		private const string MethodCode_Create = "BCHOL010";
		private const string MethodCode_Modify = "BCHOL020";
		private const string MethodCode_Erase = "BCHOL030";
		private const string MethodCode_ChangeCode = "BCHOL040";
		private const string MethodCode_Find = "BCHOL050";
		private const string MethodCode_Get = "BCHOL060";
		private const string MethodCode_GetCount = "BCHOL070";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BCHolidayCalendar()
		{
		} //End Of Notation

		/// <summary>
		/// 休日カレンダーを新規登録する
		/// </summary>
		/// <param name="beHolidayCalendar">登録する休日カレンダー</param>
		/// <returns>登録結果</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Create, ErrCode = "BCHOL010900")]
		[TransactionSupportAttribute(TransactionMode.Required)]
		[OperationLogEntryAttribute(OperationLogType.Create, "休日カレンダー[@Code @Name]を作成")]
		public BusinessEntityResult<BEHolidayCalendar> Create(BEHolidayCalendar beHolidayCalendar)
		{
			// The context is built around this result, and CheckConstraints hands back a
			// BusinessResult that is cast to the entity result type, so both must be of the same
			// result type.
			BusinessEntityResult<BEHolidayCalendar> result = new BusinessEntityResult<BEHolidayCalendar>();
			BCHolidayCalendarMethodContext context = new BCHolidayCalendarMethodContext(result);
			context.Target = beHolidayCalendar;
			context.MethodCode = MethodCode_Create;
			// Create adds no lock or existence checks, since the record does not exist yet; only
			// null, spec and legal holiday checks apply.
			context.Constraints.Add(new ExceptionConstraintNotNull());
			context.Constraints.Add(new ExceptionConstraintSpec());
			context.Constraints.Add(new HolidayCalendarConstraintLegalHolidayUpdate());

			// On any failed check nothing is written and the operation-log placeholders are never
			// filled.
			result = (BusinessEntityResult<BEHolidayCalendar>)context.CheckConstraints();
			if (result.Status == BusinessStatus.Error) {
				return result;
			} // End If

			try {
				// context.Create inserts the calendar, its user holiday rules and their member
				// rows inside this method's Required transaction.
				result.Target = context.Create();
			} catch (DuplicateKeyConstraintException ex) {
				// Only a duplicate on the calendar's unique key becomes the user-facing "code
				// already registered" error with code 001; a duplicate on any other key
				// propagates.
				if (ex.Constraint != DbConstraints.UK_HolidayCalendar) {
					throw;
				} // End If
				ConstraintUnique error = new ConstraintUnique("001", string.Format("コード '{0}' は既に登録されています。", beHolidayCalendar.Code));
				return (BusinessEntityResult<BEHolidayCalendar>)context.SetConstraintError(error);
			} catch (ReferenceConstraintException) {
				throw;
			}

			// Fills the @Code and @Name placeholders of the OperationLogEntryAttribute text; this
			// runs only after the write succeeded.
			BPContext bpContext = CallContextAccessor.GetBPContext();
			bpContext.SetOpLogSummary("@Code", beHolidayCalendar.Code);
			bpContext.SetOpLogSummary("@Name", beHolidayCalendar.Name);
			return result;
		}

		/// <summary>
		/// 休日カレンダーを修正する
		/// </summary>
		/// <param name="beHolidayCalendar">修正する休日カレンダー</param>
		/// <returns>修正結果</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Modify, ErrCode = "BCHOL020900")]
		[TransactionSupportAttribute(TransactionMode.Required)]
		[OperationLogEntryAttribute(OperationLogType.Modify, "休日カレンダー[@Code @Name]を修正")]
		public BusinessEntityResult<BEHolidayCalendar> Modify(BEHolidayCalendar beHolidayCalendar)
		{
			BusinessEntityResult<BEHolidayCalendar> result = new BusinessEntityResult<BEHolidayCalendar>();
			BCHolidayCalendarMethodContext context = new BCHolidayCalendarMethodContext(result);
			context.Target = beHolidayCalendar;
			context.MethodCode = MethodCode_Modify;
			context.Constraints.Add(new ExceptionConstraintNotNull());
			context.Constraints.Add(new ExceptionConstraintSpec());
			// Modify, Erase and ChangeCode add lock, existence and update checks before writing;
			// context.Modify later reads Source.UserHolidays, so Source must be set on the context
			// before it runs.
			context.Constraints.Add(new ConstraintBeginLock());
			context.Constraints.Add(new ConstraintExist());
			context.Constraints.Add(new ConstraintUpdate());
			// Only Modify adds ExceptionConstraintCode; ChangeCode, which does change the code,
			// does not.
			context.Constraints.Add(new ExceptionConstraintCode());
			context.Constraints.Add(new HolidayCalendarConstraintLegalHolidayUpdate());

			result = (BusinessEntityResult<BEHolidayCalendar>)context.CheckConstraints();
			if (result.Status == BusinessStatus.Error) {
				return result;
			} // End If

			try {
				result.Target = context.Modify();
			} catch (DuplicateKeyConstraintException ex) {
				if (ex.Constraint != DbConstraints.UK_HolidayCalendar) {
					throw;
				} // End If
				ConstraintUnique error = new ConstraintUnique("001", string.Format("コード '{0}' は既に登録されています。", beHolidayCalendar.Code));
				return (BusinessEntityResult<BEHolidayCalendar>)context.SetConstraintError(error);
			} catch (ReferenceConstraintException) {
				throw;
			}

			// Unlock is reached only after a successful write; the early returns above leave this
			// method without calling it.
			context.Unlock();

			BPContext bpContext = CallContextAccessor.GetBPContext();
			bpContext.SetOpLogSummary("@Code", beHolidayCalendar.Code);
			bpContext.SetOpLogSummary("@Name", beHolidayCalendar.Name);
			return result;
		}

		/// <summary>
		/// 休日カレンダーを削除する
		/// </summary>
		/// <param name="beHolidayCalendar">削除する休日カレンダー</param>
		/// <returns>削除結果</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Erase, ErrCode = "BCHOL030900")]
		[TransactionSupportAttribute(TransactionMode.Required)]
		[OperationLogEntryAttribute(OperationLogType.Erase, "休日カレンダー[@Code @Name]を削除")]
		public BusinessResult Erase(BEHolidayCalendar beHolidayCalendar)
		{
			// A plain BusinessResult is enough here because no entity is returned.
			BusinessResult result = new BusinessResult();
			BCHolidayCalendarMethodContext context = new BCHolidayCalendarMethodContext(result);
			context.Target = beHolidayCalendar;
			context.MethodCode = MethodCode_Erase;
			context.Constraints.Add(new ExceptionConstraintNotNull());
			context.Constraints.Add(new ExceptionConstraintSpec());
			context.Constraints.Add(new ConstraintBeginLock());
			context.Constraints.Add(new ConstraintExist());
			context.Constraints.Add(new ConstraintUpdate());

			result = context.CheckConstraints();
			if (result.Status == BusinessStatus.Error) {
				return result;
			} // End If

			try {
				// context.Erase deletes the member rows, then the calendar's user holiday rules,
				// then the calendar row.
				context.Erase();
			} catch (ReferenceConstraintException ex) {
				// Each listed foreign key means another table still points at this calendar; such
				// a violation becomes a "referenced by other data" error with code 005 naming
				// DisplayEntity, and any other constraint is rethrown.
				switch (ex.Constraint) {
					case DbConstraints.FK_HolidayCalendarMember_HolidayCalendar:
					case DbConstraints.FK_TMS_tms_holidayid:
					case DbConstraints.FK_RMS_rms_holidayid:
					case DbConstraints.FK_YYKH_yykh_holidayid:
					case DbConstraints.FK_DMS_dms_holidayid:
					case DbConstraints.FK_Comp_HolidayCalendarId:
					case DbConstraints.FK_CustomerBilling_HolidayCalendarId:
					case DbConstraints.FK_SupplierPayee_HolidayCalendarId:
						ConstraintReferenceBy error = new ConstraintReferenceBy("005", string.Format("要求された{0} は他のデータから参照されているため、削除することができません。", beHolidayCalendar.DisplayEntity));
						return context.SetConstraintError(error);
					default:
						throw;
				} // End Switch
			}

			context.Unlock();

			BPContext bpContext = CallContextAccessor.GetBPContext();
			bpContext.SetOpLogSummary("@Code", beHolidayCalendar.Code);
			bpContext.SetOpLogSummary("@Name", beHolidayCalendar.Name);
			return result;
		}

		/// <summary>
		/// 休日カレンダーのコードを変更する
		/// </summary>
		/// <param name="beHolidayCalendar">変更する休日カレンダー</param>
		/// <returns>変更結果</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Change, ErrCode = "BCHOL040900")]
		[OperationLogEntryAttribute(OperationLogType.ChangeCode, "休日カレンダー[@OldCode @OldName]を[@Code]にコード変更")]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public BusinessEntityResult<BEHolidayCalendar> ChangeCode(BEHolidayCalendar beHolidayCalendar)
		{
			BusinessEntityResult<BEHolidayCalendar> result = new BusinessEntityResult<BEHolidayCalendar>();
			BCHolidayCalendarMethodContext context = new BCHolidayCalendarMethodContext(result);
			context.Target = beHolidayCalendar;
			context.MethodCode = MethodCode_ChangeCode;
			context.Constraints.Add(new ExceptionConstraintNotNull());
			context.Constraints.Add(new ExceptionConstraintSpec());
			context.Constraints.Add(new ConstraintBeginLock());
			context.Constraints.Add(new ConstraintExist());
			context.Constraints.Add(new ConstraintUpdate());
			context.Constraints.Add(new HolidayCalendarConstraintLegalHolidayUpdate());

			result = (BusinessEntityResult<BEHolidayCalendar>)context.CheckConstraints();
			if (result.Status == BusinessStatus.Error) {
				return result;
			} // End If

			try {
				// context.ChangeCode updates only the calendar row; holiday rules and member rows
				// are left as they are.
				result.Target = context.ChangeCode();
			} catch (DuplicateKeyConstraintException ex) {
				if (ex.Constraint != DbConstraints.UK_HolidayCalendar) {
					throw;
				} // End If
				ConstraintUnique error = new ConstraintUnique("001", string.Format("コード '{0}' は既に登録されています。", beHolidayCalendar.Code));
				return (BusinessEntityResult<BEHolidayCalendar>)context.SetConstraintError(error);
			} catch (ReferenceConstraintException) {
				throw;
			}

			context.Unlock();

			BPContext bpContext = CallContextAccessor.GetBPContext();
			// Old code and name come from Source, the stored record, while @Code is the new code
			// from the input; no @Name is set because this log text has no such placeholder.
			bpContext.SetOpLogSummary("@OldCode", context.Source.Code);
			bpContext.SetOpLogSummary("@OldName", context.Source.Name);
			bpContext.SetOpLogSummary("@Code", beHolidayCalendar.Code);
			return result;
		}

		/// <summary>
		/// 条件を元に休日カレンダーを検索する
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <returns>検索結果</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Find, ErrCode = "BCHOL050900")]
		[TransactionSupportAttribute(TransactionMode.Supported)]
		public BusinessEntityResult<List<BEHolidayCalendar>> Find(BEHolidayCalendarCondition beCondition)
		{
			BusinessEntityResult<List<BEHolidayCalendar>> result = new BusinessEntityResult<List<BEHolidayCalendar>>();
			BCHolidayCalendarMethodContext context = new BCHolidayCalendarMethodContext(result);
			context.Condition = beCondition;
			context.MethodCode = MethodCode_Find;
			// Searches check only the condition, add no lock constraint, and run with Supported
			// transaction mode.
			context.Constraints.Add(new ExceptionConstraintConditionSpec());

			result = (BusinessEntityResult<List<BEHolidayCalendar>>)context.CheckConstraints();
			if (result.Status == BusinessStatus.Error) {
				return result;
			} // End If

			// Each found calendar comes back filled with its legal and user holidays.
			result.Target = context.Find();
			return result;
		}

		/// <summary>
		/// 指定IDの休日カレンダーを取得する
		/// </summary>
		/// <param name="id">取得するレコードのID</param>
		/// <param name="forUpdate">排他を行うかどうか</param>
		/// <returns>取得結果</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Get, ErrCode = "BCHOL060900")]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public BusinessEntityWithLockResult<BEHolidayCalendar> Get(int id, bool forUpdate)
		{
			BusinessEntityWithLockResult<BEHolidayCalendar> result = new BusinessEntityWithLockResult<BEHolidayCalendar>();
			BCHolidayCalendarMethodContext context = new BCHolidayCalendarMethodContext(result);
			context.TargetId = id;
			context.MethodCode = MethodCode_Get;
			// With forUpdate the lock constraint is added ahead of the existence check; without it
			// only the existence check is registered.
			if (forUpdate) {
				context.Constraints.Add(new ConstraintBeginLock());
			} // End If
			context.Constraints.Add(new ConstraintExist(false));

			result = (BusinessEntityWithLockResult<BEHolidayCalendar>)context.CheckConstraints();
			if (result.Status == BusinessStatus.Error) {
				return result;
			} // End If

			// context.Source holds the record retrieved for the id; ExclusiveRecord and
			// IsRepeatedLock pass the context's lock state to the caller.
			result.Target = context.Source;
			result.ExclusiveRecord = context.ExclusiveRecord;
			result.IsRepeatedLock = context.IsRepeatedLock;
			return result;
		}

		/// <summary>
		/// 条件を元に休日カレンダーの件数を取得する
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <returns>件数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Find, ErrCode = "BCHOL070900")]
		[TransactionSupportAttribute(TransactionMode.Supported)]
		public BusinessIntResult GetCount(BEHolidayCalendarCondition beCondition)
		{
			BusinessIntResult result = new BusinessIntResult();
			BCHolidayCalendarMethodContext context = new BCHolidayCalendarMethodContext(result);
			context.Condition = beCondition;
			context.MethodCode = MethodCode_GetCount;
			context.Constraints.Add(new ExceptionConstraintConditionSpec());

			result = (BusinessIntResult)context.CheckConstraints();
			if (result.Status == BusinessStatus.Error) {
				return result;
			} // End If

			// The count is returned in BusinessValue, not in Target.
			result.BusinessValue = context.GetCount();
			return result;
		}

		/// <summary>
		/// DB制約名
		/// </summary>
		internal static class DbConstraints
		{
			/// <summary>
			/// These strings are compared with the Constraint property of caught database
			/// exceptions, so each must equal the constraint name in the schema.
			/// </summary>
			public const string PK_HolidayCalendar = "PK_HolidayCalendar";
			public const string UK_HolidayCalendar = "UK_HolidayCalendar";
			public const string PK_HolidayCalendarMember = "PK_HolidayCalendarMember";
			public const string FK_HolidayCalendarMember_HolidayCalendar = "FK_HolidayCalendarMember_HolidayCalendar";
			public const string FK_HolidayCalendarMember_HolidayRule = "FK_HolidayCalendarMember_HolidayRule";
			public const string FK_TMS_tms_holidayid = "FK_TMS_tms_holidayid";
			public const string FK_RMS_rms_holidayid = "FK_RMS_rms_holidayid";
			public const string FK_YYKH_yykh_holidayid = "FK_YYKH_yykh_holidayid";
			public const string FK_DMS_dms_holidayid = "FK_DMS_dms_holidayid";
			public const string FK_Comp_HolidayCalendarId = "FK_Comp_HolidayCalendarId";
			public const string FK_CustomerBilling_HolidayCalendarId = "FK_CustomerBilling_HolidayCalendarId";
			public const string FK_SupplierPayee_HolidayCalendarId = "FK_SupplierPayee_HolidayCalendarId";
		} //End Of Notation
	} //End of Class

	/// <summary>
	/// BC：休日カレンダー メソッドコンテキストクラスです。
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.SA1401", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]

	internal class BCHolidayCalendarMethodContext : TORMETO.BaseFramework.BusinessComponent.BCMasterMethodContext
	{
        /// <summary>
        /// Data-access objects are created once per context, and each public method builds its own
        /// context, so they are reused only within one call.
        /// </summary>
        TORMETO.BaseFramework.DataAccess.DAHolidayCalendar m_DAHolidayCalendar =
			DACommonFactory.Instance.CreateDAHolidayCalendar();

		TORMETO.BaseFramework.DataAccess.DAHolidayCalendarMember m_DAHolidayCalendarMember =
			DACommonFactory.Instance.CreateDAHolidayCalendarMember();

		TORMETO.BaseFramework.DataAccess.DAHolidayRule m_DAHolidayRule = 
			DACommonFactory.Instance.CreateDAHolidayRule();

		BEHolidayRuleIdEqualityComparer m_RuleIdEqualityComparer =
			new BEHolidayRuleIdEqualityComparer();

		#region メソッドコンテキスト

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BCHolidayCalendarMethodContext() : base()
		{
		} //End Of Notation

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BCHolidayCalendarMethodContext(BusinessResult result) : base(result)
		{

		}

		#endregion

		#region プロパティ

		/// <summary>
		/// マスタ名
		/// </summary>
		public override string MasterName
		{
			// Master name and lock name supplied to the base master context.
			get { return "休日カレンダー"; }
		} //End Of Notation

		/// <summary>
		/// ロック名
		/// </summary>
		public override string LockName
		{
			get { return "Common_App_HolidayCalendar"; }
		} //End Of Notation

		/// <summary>
		/// 更新対象
		/// </summary>
		public BEHolidayCalendar Target
		{
			// Typed view over the base Target; an object of another type reads back as null
			// because of the as cast.
			get { return base.Target as BEHolidayCalendar; }
			set { base.Target = value; }
		} //End Of Notation

		/// <summary>
		/// 更新対象
		/// </summary>
		public BEHolidayCalendar Source
		{
			// Source is the stored record as retrieved, which Modify and Erase compare with or act
			// on alongside Target.
			get { return base.Source as BEHolidayCalendar; }
			set { base.Source = value; }
		} //End Of Notation

		/// <summary>
		/// 検索条件
		/// </summary>
		public BEHolidayCalendarCondition Condition
		{
			get { return base.Condition as BEHolidayCalendarCondition; }
			set { base.Condition = value; }
		} //End Of Notation

		/// <summary>
		/// 更新対象のメンバー
		/// </summary>
		public List<TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMember> SourceMembers
		{
			// Null until RetrieveSourceMembers runs; it is then cached for the rest of the
			// context's life.
			get;
			private set;
		} //End Of Notation

		/// <summary>
		/// 法定祝日
		/// </summary>
		public List<BEHolidayRule> LegalHolidays
		{
			// Null until RetrieveLegalHolidays runs; it then holds every rule with IsLegal true,
			// loaded once per context.
			get;
			private set;
		} //End Of Notation

		#endregion

		
		/// <summary>
		/// 法定祝日を取得する
		/// </summary>
		/// <param name="forUpdate">更新時取得フラグ</param>
		/// <returns>取得に成功した場合は true、失敗した場合は false</returns>
		protected internal virtual bool RetrieveHelperRelative(bool forUpdate)
		{
			// 法定祝日
			if (!RetrieveLegalHolidays()) {
				// RetrieveLegalHolidays returns true on every path as written, so this method also
				// returns true.
				return false;
			} // End If

			return true;
		}

		/// <summary>
		/// データを取得してメンバへ保持する
		/// </summary>
		/// <param name="id">取得するレコードのID</param>
		/// <param name="forUpdate">排他を行うかどうか</param>
		/// <returns>成功時 true を返す</returns>
		public override bool Retrieve(int id, bool forUpdate)
		{
			// Selects by id and uses the first row as Source, filling its legal and user holidays;
			// an empty result returns false and leaves Source unchanged.
			BEHolidayCalendarCondition cond = new BEHolidayCalendarCondition();
			cond.Id = id;

			List<BEHolidayCalendar> entityList = m_DAHolidayCalendar.Select(cond,forUpdate);
			if (0 < entityList.Count) {
				Source = entityList[0];
				RetrieveRelativeEntities(Source);
				return true;
			} // End If

			return false;
		}

		/// <summary>
		/// 法定祝日を取得します
		/// </summary>
		/// <returns>成功時 true を返す</returns>
		private bool RetrieveLegalHolidays()
		{
			// A non-null list, even an empty one, counts as loaded, so Find queries the legal
			// rules once however many calendars it returns.
			if (LegalHolidays != null) {
				return true;
			}

			// 法定祝日
			BEHolidayRuleCondition ruleCondition = new BEHolidayRuleCondition();
			ruleCondition.IsLegal = true;
			LegalHolidays = m_DAHolidayRule.Select(ruleCondition);

			return true;
		}

		/// <summary>
		/// 更新対象に紐付く元のメンバーの取得を行います
		/// </summary>
		/// <returns>成功時 true を返す</returns>
		/// <remarks>元のメンバー</remarks>
		private bool RetrieveSourceMembers()
		{
			// Cached the same way; false comes back only when nothing is cached and Source is not
			// set yet.
			if (SourceMembers != null) {
				return true;
			}

			if (Source == null) {
				return false;
			}

			TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMemberCondition calendarMemberCondition = new TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMemberCondition();
			// Loads every member row of the stored calendar, both user holiday links (IsMember
			// true) and legal exclusions (IsMember false).
			calendarMemberCondition.CalendarId = Source.Id;

			SourceMembers = m_DAHolidayCalendarMember.Select(calendarMemberCondition);

			return true;
		}

		/// <summary>
		/// 指定されたエンティティの関連したエンティティを新たに取得して、
		/// 指定されたエンティティに設定
		/// </summary>
		/// <param name="target">取得対象のエンティティ</param>
		/// <returns>成功した場合に大してTrue を返却</returns>
		private bool RetrieveRelativeEntities(BEHolidayCalendar target)
		{
			if (target == null) {
				// A null entity is treated as an argument error rather than a false result.
				throw new TormetoArgumentException();
			} // End If

			RetrieveLegalHolidays();

			List<TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMember> members;
			TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMemberCondition calendarMemberCondition = new TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMemberCondition();
			calendarMemberCondition.CalendarId = target.Id;
			members = m_DAHolidayCalendarMember.Select(calendarMemberCondition);

			// Rule ids of rows with IsMember true are the calendar's user holidays; rows with
			// false only mark excluded legal holidays.
			var memberId = (from m in members where m.IsMember select m.RuleId).ToList();

			foreach (var item in LegalHolidays) {
				// IsMember is set on the object returned by Clone, not on the entry of the cached
				// LegalHolidays list.
				BEHolidayRule legalHolidayRule = (BEHolidayRule)item.Clone();
				var rule = legalHolidayRule;
				TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMember calendarMember = members.Find(m => m.RuleId == rule.Id);
				// No member row means the legal holiday applies; a row decides by its own flag.
				// E.g. legal rule 3 with a row IsMember false comes back false, rule 4 with no row
				// comes back true.
				legalHolidayRule.IsMember = calendarMember == null || calendarMember.IsMember;
				// Adds to whatever target.LegalHolidays already holds; the list is not cleared
				// first.
				target.LegalHolidays.Add(legalHolidayRule);
			} // End Foreach

			// The In query runs only when user holidays exist; with none, target.UserHolidays
			// keeps the value the entity already had.
			if (0 < memberId.Count) {
				BEHolidayRuleCondition ruleCondition = new BEHolidayRuleCondition();
				ruleCondition.IdCollection.AddRange(memberId);
				ruleCondition.IdOperator = WhereQueryOperator.In;
				target.UserHolidays = m_DAHolidayRule.Select(ruleCondition);
			} // End If

			return true;
		}

		#region ビジネスロジック

		/// <summary>
		/// 更新対象を、新規登録する
		/// </summary>
		/// <returns>インサートしたレコードに対応する、登録情報のついた更新対象</returns>
		public BEHolidayCalendar Create()
		{
			// The calendar is inserted first; the member rows below take Target.Id after this
			// call.
			m_DAHolidayCalendar.Insert(Target);

			// Fills the legal holiday cache; the loop below uses Target.LegalHolidays from the
			// input, not this cache.
			RetrieveLegalHolidays();

			TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMember calendarMember = new TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMember();
			// Every user holiday is inserted as a new rule and linked with IsMember true, whatever
			// its own IsMember or Id.
			foreach (var userHoliday in Target.UserHolidays) {
				m_DAHolidayRule.Insert(userHoliday);
				calendarMember = new TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMember();
				calendarMember.CalendarId = Target.Id;
				calendarMember.RuleId = userHoliday.Id;
				calendarMember.IsMember = true;
				m_DAHolidayCalendarMember.Insert(calendarMember);
			} // End Foreach

			// Only excluded legal holidays get a row; included ones are the default, matching how
			// RetrieveRelativeEntities reads a missing row.
			foreach (var legalHoliday in Target.LegalHolidays) {
				// 祝日の対象外とする場合にメンバーテーブルに追加する
				if (!legalHoliday.IsMember) {
					calendarMember = new TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMember();
					calendarMember.CalendarId = Target.Id;
					calendarMember.RuleId = legalHoliday.Id;
					calendarMember.IsMember = false;
					m_DAHolidayCalendarMember.Insert(calendarMember);
				} // End If
			} // End Foreach

			return Target;
		}

		/// <summary>
		/// レコードを Source で指定される内容に更新する
		/// </summary>
		/// <exception cref="PessimisticLockException">排他エラーを検出</exception>
		/// <returns>更新したレコードに対応する、更新情報のついた更新対象</returns>
		public BEHolidayCalendar Modify()
		{
			int TargetCount = 0;

			// The calendar row is updated first; TargetCount receives the row count from Update.
			m_DAHolidayCalendar.Update(Target, out TargetCount);

			RetrieveLegalHolidays();
			// Source's member rows are loaded once and used by both diff loops below.
			RetrieveSourceMembers();

			// 更新対象のユーザ祝日
			TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMember calendarMember;
			int HolidayCount = 0;
			foreach (var userHoliday in Target.UserHolidays) {
				// User holidays whose IsMember is false are neither updated nor inserted here.
				if (userHoliday.IsMember) {
					// 0より大きい場合は更新、IDが0は新規登録
					if (0 < userHoliday.Id) {
						// An existing rule is updated in place; its member row already exists, so
						// none is added.
						m_DAHolidayRule.Update(userHoliday, out HolidayCount);
					} else {
						m_DAHolidayRule.Insert(userHoliday);

						calendarMember = new TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMember();
						calendarMember.IsMember = true;
						calendarMember.CalendarId = Target.Id;
						calendarMember.RuleId = userHoliday.Id;
						m_DAHolidayCalendarMember.Insert(calendarMember);
					}
				} // End If
			} // End Foreach

			// ユーザ祝日　(今回削除されたユーザー祝日を判定し削除します)を判定
			foreach (var userCalendar in Source.UserHolidays) {
				var rule = userCalendar;
				// A stored user holiday whose Id no longer appears in Target.UserHolidays is
				// removed, member row first and then the rule, because member rows refer to rules.
				if (!Target.UserHolidays.Exists(target => target.Id == rule.Id)) {
					TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMember memberTarget = SourceMembers.Find(target => target.RuleId == rule.Id);
					m_DAHolidayCalendarMember.Delete(memberTarget);

					m_DAHolidayRule.Delete(rule);
				}
			} // End Foreach

			// 法定祝日を判定
			TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMember memberIsTrue;
			// A legal holiday has a member row only while excluded. E.g. rule 7 had a row and now
			// arrives with IsMember true, so the row is deleted; rule 8 had none and arrives
			// false, so a row is inserted; any other combination is left unchanged.
			foreach (var legalHoliday in Target.LegalHolidays) {
				var rule = legalHoliday;

				// 法定祝日のメンバに存在するかどうか
				if (SourceMembers.Exists(target => target.RuleId == rule.Id)) {
					// 非メンバーモードから、メンバーに変更した場合(削除する)
					if (rule.IsMember) {
						memberIsTrue = SourceMembers.Find(target => target.RuleId == rule.Id);
						m_DAHolidayCalendarMember.Delete(memberIsTrue);
					} // End If
				} else {
					// メンバモードから、非メンバになった場合
					if (!rule.IsMember) {
						calendarMember = new TORMETO.BaseFramework.DataAccess.BEHolidayCalendarMember();
						calendarMember.CalendarId = Target.Id;
						calendarMember.RuleId = rule.Id;
						calendarMember.IsMember = false;
						m_DAHolidayCalendarMember.Insert(calendarMember);
					} // End If
				} // End If
			} // End Foreach

			return Target;
		}

		/// <summary>
		/// Targetで指定されるレコードを削除する
		/// </summary>
		public void Erase()
		{
			RetrieveSourceMembers();
			// Member rows are deleted by calendar id before the rules and the calendar, so rows
			// pointing at them are gone when those are deleted.
			m_DAHolidayCalendarMember.DeleteByCalendarId(Target.Id);

			// Only the user holiday rules held in Source are deleted; legal holiday rules are not
			// touched.
			foreach (var rule in Source.UserHolidays) {
				m_DAHolidayRule.Delete(rule);
			}
			// The calendar row goes last; any other table still referencing it raises the
			// ReferenceConstraintException handled in BCHolidayCalendar.Erase.
			DACommonFactory.Instance.CreateDAHolidayCalendar().Delete(Target);
		}

		/// <summary>
		/// 更新対象を、更新する
		/// </summary>
		/// <returns>更新されたエンティティ</returns>
		public BEHolidayCalendar ChangeCode()
		{
			int iCount = 0;
			// Writes the Target row including its new code; a duplicate code raises the
			// DuplicateKeyConstraintException handled by the caller.
			m_DAHolidayCalendar.Update(Target, out iCount);
			return Target;
		}

		/// <summary>
		/// 条件を元にデータを検索する
		/// </summary>
		/// <returns>検索結果</returns>
		public List<BEHolidayCalendar> Find()
		{
			// Each result row costs one member query and, if it has user holidays, one rule query;
			// the legal rules come from the cache.
			List<BEHolidayCalendar> entities = m_DAHolidayCalendar.Select(Condition);

			entities.ForEach(delegate (BEHolidayCalendar entity) {
				RetrieveRelativeEntities(entity);
			});

			return entities;
		}

		/// <summary>
		/// 条件を元にデータ件数を返す
		/// </summary>
		/// <returns>件数</returns>
		public int GetCount()
		{
			// Uses the same condition as Find but loads no related holidays.
			return m_DAHolidayCalendar.SelectCount(Condition);
		}

		#endregion

		/// <summary>
		/// 休日Idでの判定クラス
		/// </summary>
		private class BEHolidayRuleIdEqualityComparer : EqualityComparer<BEHolidayRule>
		{
			#region IEqualityComparer メンバ

			/// <summary>
			/// 同じかどうか
			/// </summary>
			/// <param name="x">休日ルール</param>
			/// <param name="y">休日ルール</param>
			/// <returns>同じかどうか</returns>
			public override bool Equals(BEHolidayRule x, BEHolidayRule y)
			{
				// Two rules count as equal when their Id values match, whatever their other
				// fields.
				return x.Id == y.Id;
			}

			/// <summary>
			/// ハッシュ値を取得する
			/// </summary>
			/// <param name="obj">休日ルール</param>
			/// <returns>ハッシュ値</returns>
			public override int GetHashCode(BEHolidayRule obj)
			{
				// Hashes by Id alone, so rules that Equals treats as equal give the same hash.
				return obj.Id.GetHashCode();
			}

			#endregion
		} //End Of Notation
		
	} //End of Class  
    #endregion
} //End Of Namespace BaseFramework.BusinessComponent
