/*
 * Exposes create, modify, erase, find, get and count operations for holiday rules. Each method
 * wraps a fresh result in a BCHolidayRuleMethodContext, registers constraint objects and runs
 * CheckConstraints. On an Error status it returns at once; otherwise it hands the database work to
 * the context. The class and method attributes declare error codes, transaction mode, session
 * handling and operation logging. After a successful write, the "@Name" placeholder in the log
 * text is filled through SetOpLogSummary. Modify and Erase take an exclusive lock through
 * ConstraintBeginLock and release it with Unlock only after their database step succeeds.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 休日規則の登録、更新、参照、削除を行います。
    /// </summary>
    [ExceptionContext("休日規則", "BCHRU", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    [OperationLogContext]
    public class BCHolidayRule : ContextBoundObject
    {
        /// <summary>
        /// Serves as the master name returned by the method context and as the prefix of each
        /// operation-log message.
        /// </summary>
        internal const string Info = "休日規則";
        internal const string ErrCode = "BCHRU";
        /// <summary>
        /// Appended to a method code to form the error code in MethodException, e.g. "BCHRU010" +
        /// "900" gives "BCHRU010900" for Create.
        /// </summary>
        internal const string ExpErrCode = "900";

        #region メソッドコード
        /// <summary>
        /// Each code is also assigned to context.MethodCode so the constraints run under that
        /// method's identity.
        /// </summary>
        private const string MethodCode_Create = "BCHRU010";
        private const string MethodCode_Modify = "BCHRU020";
        private const string MethodCode_Erase = "BCHRU030";
        private const string MethodCode_Find = "BCHRU050";
        private const string MethodCode_Get = "BCHRU060";
        private const string MethodCode_GetCount = "BCHRU070";
        #endregion

        /// <summary>
        /// 新しく登録します。
        /// </summary>
        [MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_Create + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        [OperationLogEntry(OperationLogType.Create, Info + "[@Name]を作成")]
        public BusinessEntityResult<BEHolidayRule> Create(BEHolidayRule beHolidayRule)
        {
            // The result is passed into the context so that the constraints record their errors on
            // it.
            BusinessEntityResult<BEHolidayRule> methodResult = new BusinessEntityResult<BEHolidayRule>();

            BCHolidayRuleMethodContext context = new BCHolidayRuleMethodContext(methodResult);
            context.Target = beHolidayRule;
            context.MethodCode = MethodCode_Create;

            // 制約条件登録
            context.Constraints.Add(new ExceptionConstraintNotNull()); // nullチェック
            context.Constraints.Add(new ExceptionConstraintSpec()); // 基本条件チェック

            // 制約条件チェック
            methodResult = (BusinessEntityResult<BEHolidayRule>)context.CheckConstraints();
            // Returning here skips the insert entirely, so a failed null or spec check writes
            // nothing.
            if (methodResult.Status == BusinessStatus.Error)
            {
                return methodResult;
            }

            // DB登録
            try
            {
                // Target receives the entity returned by the data-access insert rather than the
                // object that was passed in.
                methodResult.Target = context.Create();
            }
            catch (DuplicateKeyConstraintException)
            {
                // Duplicate-key and reference violations propagate unchanged to the caller; unlike
                // Erase, Create turns none of them into a constraint error.
                throw;
            }
            catch (ReferenceConstraintException)
            {
                throw;
            }

            BPContext bpContext = CallContextAccessor.GetBPContext();
            // Supplies the value for the "@Name" placeholder in the OperationLogEntry text, e.g.
            // "休日規則[@Name]を作成" is logged with the rule's name.
            bpContext.SetOpLogSummary("@Name", beHolidayRule.Name);

            return methodResult;
        }

        /// <summary>
        /// 指定された休日規則の内容を DB に反映させます。
        /// </summary>
        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        [OperationLogEntry(OperationLogType.Modify, Info + "[@Name]を修正")]
        public BusinessEntityResult<BEHolidayRule> Modify(BEHolidayRule beHolidayRule)
        {
            BusinessEntityResult<BEHolidayRule> methodResult = new BusinessEntityResult<BEHolidayRule>();

            BCHolidayRuleMethodContext context = new BCHolidayRuleMethodContext(methodResult);
            context.Target = beHolidayRule;
            context.MethodCode = MethodCode_Modify;

            // 制約条件登録
            context.Constraints.Add(new ExceptionConstraintNotNull()); // nullチェック
            context.Constraints.Add(new ExceptionConstraintSpec()); // 基本条件チェック
            // The lock check is registered ahead of the existence and update checks, so the row is
            // locked before it is compared with the caller's copy.
            context.Constraints.Add(new ConstraintBeginLock()); // 排他チェック
            context.Constraints.Add(new ConstraintExist()); // 存在チェック
            context.Constraints.Add(new ConstraintUpdate()); // 更新チェック

            // 制約条件チェック
            methodResult = (BusinessEntityResult<BEHolidayRule>)context.CheckConstraints();
            if (methodResult.Status == BusinessStatus.Error)
            {
                return methodResult;
            }

            // DB登録
            try
            {
                // Returns the caller's Target after the update; the row is not read back.
                methodResult.Target = context.Modify();
            }
            catch (DuplicateKeyConstraintException)
            {
                throw;
            }
            catch (ReferenceConstraintException)
            {
                throw;
            }

            // 排他情報削除
            context.Unlock();

            // Reached only after Unlock, so the log summary is written only for a modify that
            // succeeded.
            BPContext bpContext = CallContextAccessor.GetBPContext();
            bpContext.SetOpLogSummary("@Name", beHolidayRule.Name);

            return methodResult;
        }

        /// <summary>
        /// 指定された休日規則を削除して、
        /// DB から削除されたことを通知します。
        /// </summary>
        [MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_Erase + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        [OperationLogEntry(OperationLogType.Delete, Info + "[@Name]を削除")]
        public BusinessResult Erase(BEHolidayRule beHolidayRule)
        {
            BusinessResult methodResult = new BusinessResult();

            BCHolidayRuleMethodContext context = new BCHolidayRuleMethodContext(methodResult);
            context.Target = beHolidayRule;
            context.MethodCode = MethodCode_Erase;

            // 制約条件登録
            context.Constraints.Add(new ExceptionConstraintNotNull()); // nullチェック
            context.Constraints.Add(new ExceptionConstraintSpec()); // 基本条件チェック
            context.Constraints.Add(new ConstraintBeginLock()); // 排他チェック
            context.Constraints.Add(new ConstraintExist()); // 存在チェック
            context.Constraints.Add(new ConstraintUpdate()); // 更新チェック

            // 制約条件チェック
            methodResult = context.CheckConstraints();
            if (methodResult.Status == BusinessStatus.Error)
            {
                return methodResult;
            }

            // DB削除
            try
            {
                // Deletes the rule's calendar members first and then the rule itself, as done by
                // the context.
                context.Erase();
            }
            catch (ReferenceConstraintException rx)
            {
                ConstraintReferenceBy referredBy = null;

                // Only the calendar-member foreign key is turned into the user-facing error "005"
                // naming the rule. Any other constraint is rethrown unchanged.
                if (rx.Constraint == "FK_HolidayCalendarMember_HolidayRule")
                {
                    referredBy = new ConstraintReferenceBy("005", 
                        string.Format("要求された{0} は他のデータから参照されているため、削除することができません。",
                        beHolidayRule.DisplayEntity));
                }
                else
                {
                    throw;
                }

                // On this path the method returns the constraint error without calling Unlock or
                // setting the operation-log summary.
                return context.SetConstraintError(referredBy);
            }

            // 排他情報削除
            context.Unlock();

            BPContext bpContext = CallContextAccessor.GetBPContext();
            bpContext.SetOpLogSummary("@Name", beHolidayRule.Name);

            // This is the result from CheckConstraints; the delete adds nothing to it.
            return methodResult;
        }

        /// <summary>
        /// 指定された条件に合致する休日規則を返します。
        /// </summary>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_Find + ExpErrCode)]
        [TransactionSupport(TransactionMode.Supported)]
        public BusinessEntityResult<List<BEHolidayRule>> Find(BEHolidayRuleCondition beCondition)
        {
            BusinessEntityResult<List<BEHolidayRule>> methodResult = new BusinessEntityResult<List<BEHolidayRule>>();

            BCHolidayRuleMethodContext context = new BCHolidayRuleMethodContext(methodResult);
            // Find and GetCount set Condition instead of Target, and both check only the
            // condition's spec.
            context.Condition = beCondition;
            context.MethodCode = MethodCode_Find;

            // 制約条件登録
            context.Constraints.Add(new ExceptionConstraintConditionSpec()); // 基本条件チェック

            // 制約条件チェック
            methodResult = (BusinessEntityResult<List<BEHolidayRule>>)context.CheckConstraints();
            if (methodResult.Status == BusinessStatus.Error)
            {
                return methodResult;
            }

            // DB検索
            methodResult.Target = context.Find();

            return methodResult;
        }

        /// <summary>
        /// 指定された ID に合致する休日規則を返します。
        /// </summary>
        [MethodException(ExceptionVerbType.Get, ErrCode = MethodCode_Get + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        public BusinessEntityWithLockResult<BEHolidayRule> Get(int id, bool forUpdate)
        {
            BusinessEntityWithLockResult<BEHolidayRule> methodResult = new BusinessEntityWithLockResult<BEHolidayRule>();

            BCHolidayRuleMethodContext context = new BCHolidayRuleMethodContext(methodResult);
            context.TargetId = id;
            context.MethodCode = MethodCode_Get;

            // 制約条件登録
            if (forUpdate)
            {
                // A lock is requested only when the caller intends to update. A plain read checks
                // only that the row exists.
                context.Constraints.Add(new ConstraintBeginLock()); // 排他チェック
            }
            context.Constraints.Add(new ConstraintExist(false)); // 存在チェック

            // 制約条件チェック
            methodResult = (BusinessEntityWithLockResult<BEHolidayRule>)context.CheckConstraints();
            if (methodResult.Status == BusinessStatus.Error)
            {
                return methodResult;
            }

            // 排他情報取得
            methodResult.Target = context.Source;
            // The lock record and the repeat flag are copied from the context, so the caller can
            // later modify or erase under the same lock.
            methodResult.ExclusiveRecord = context.ExclusiveRecord;
            methodResult.IsRepeatedLock = context.IsRepeatedLock;

            return methodResult;
        }

        /// <summary>
        /// 指定された条件に合致する休日規則の数を返します。
        /// </summary>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_GetCount + ExpErrCode)]
        [TransactionSupport(TransactionMode.Supported)]
        public BusinessIntResult GetCount(BEHolidayRuleCondition beCondition)
        {
            BusinessIntResult methodResult = new BusinessIntResult();

            BCHolidayRuleMethodContext context = new BCHolidayRuleMethodContext(methodResult);
            context.Condition = beCondition;
            context.MethodCode = MethodCode_GetCount;

            // 制約条件登録
            context.Constraints.Add(new ExceptionConstraintConditionSpec()); // 基本条件チェック

            // 制約条件チェック
            methodResult = (BusinessIntResult)context.CheckConstraints();
            if (methodResult.Status == BusinessStatus.Error)
            {
                return methodResult;
            }

            // DB件数取得
            methodResult.BusinessValue = context.GetCount();

            return methodResult;
        }

        #region 内部定義
        internal static class DbConstraints
        {
            /// <summary>
            /// Name of the primary-key constraint on the holiday rule table.
            /// </summary>
            public const string PK_HolidayRule = "PK_HolidayRule";
        }
        #endregion
    }
}
