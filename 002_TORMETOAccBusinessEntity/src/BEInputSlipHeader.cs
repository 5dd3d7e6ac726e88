/*
 * Holds one slip header record as a serializable business entity: its ids, date, number,
 * classification enums, approval slots, reserve columns and update time, together with the
 * physical table name and a display caption for each column. Each checkable column has a public
 * static check that wraps one or two EntityValidator calls in a lambda and hands it to
 * ValidateItemHelper with a throwOnError flag, so a caller can test one value without an instance.
 * The instance method Validate runs most of those checks in throwing mode over the current
 * property values, joins every failure's message into one text, stores it for GetInvalidMessage
 * and returns whether nothing failed. String setters replace null with an empty string and drop
 * trailing white space before storing, so the length checks measure trimmed text. Copying and
 * cloning are handed to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伝票ヘッダービジネスエンティティ
    /// </summary>
    [Serializable]
    public class BEInputSlipHeader : BusinessEntityBase, IReferenceMgrId, IInputSlipHeader
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        public const String PhysicalTableName = "InputSlipHeader";
        /// <summary>
        /// 項目名
        /// </summary>
        public const String MasterName = "伝票ヘッダー";

        /// <summary>
        /// 伝票ID項目名
        /// </summary>
        public const string IdCaption = "伝票ID";
        /// <summary>
        /// 会計区分ID項目名
        /// </summary>
        public static readonly String MgrIdCaption = String.Format("{0}ID", TermTool.会計区分);
        /// <summary>
        /// ロック区分項目名
        /// </summary>
        public const String LockTypeCaption = "ロック区分";
        /// <summary>
        /// 伝票日付項目名
        /// </summary>
        public const String DateCaption = "伝票日付";
        /// <summary>
        /// 伝票番号項目名
        /// </summary>
        public const String NumberCaption = "伝票番号";
        /// <summary>
        /// 仕訳区分項目名
        /// </summary>
        public const String JournalClassCaption = "仕訳区分";
        /// <summary>
        /// 状態区分項目名
        /// </summary>
        public const String StateCaption = "状態区分";
        /// <summary>
        /// 消込み状態項目名
        /// </summary>
        public const String VanishStateCaption = "消込み状態";
        /// <summary>
        /// 入力プログラム区分項目名
        /// </summary>
        public const String InputProgramClassCaption = "入力プログラム区分";
        /// <summary>
        /// 仕訳配賦ID項目名
        /// </summary>
        public const String JournalAllocationIdCaption = "仕訳配賦ID";
        /// <summary>
        /// 仕訳受入区分項目名
        /// </summary>
        public const String InputModeCaption = "仕訳受入区分";
        /// <summary>
        /// 入力補助区分項目名
        /// </summary>
        public const String AuxiliaryInputModeCaption = "入力補助区分";
        /// <summary>
        /// 入力モジュール名項目名
        /// </summary>
        public const String InputModuleNameCaption = "入力モジュール名";
        /// <summary>
        /// 入力モジュール名桁
        /// </summary>
        public const int InputModuleNameLength = 64;
        /// <summary>
        /// 入力ユーザーID項目名
        /// </summary>
        public const String InputAreaUserIdCaption = "入力ユーザーID";
        /// <summary>
        /// 承認ユーザーID①項目名
        /// </summary>
        public const String ApprovalAreaUserId1Caption = "承認ユーザーID①";
        /// <summary>
        /// 承認ユーザーID②項目名
        /// </summary>
        public const String ApprovalAreaUserId2Caption = "承認ユーザーID②";
        /// <summary>
        /// 承認ユーザーID③項目名
        /// </summary>
        public const String ApprovalAreaUserId3Caption = "承認ユーザーID③";
        /// <summary>
        /// 承認ユーザーID④項目名
        /// </summary>
        public const String ApprovalAreaUserId4Caption = "承認ユーザーID④";
        /// <summary>
        /// 承認ユーザーID⑤項目名
        /// </summary>
        public const String ApprovalAreaUserId5Caption = "承認ユーザーID⑤";
        /// <summary>
        /// 承認日付時間①項目名
        /// </summary>
        public const String ApprovalDateTime1Caption = "承認日付時間①";
        /// <summary>
        /// 承認日付時間②項目名
        /// </summary>
        public const String ApprovalDateTime2Caption = "承認日付時間②";
        /// <summary>
        /// 承認日付時間③項目名
        /// </summary>
        public const String ApprovalDateTime3Caption = "承認日付時間③";
        /// <summary>
        /// 承認日付時間④項目名
        /// </summary>
        public const String ApprovalDateTime4Caption = "承認日付時間④";
        /// <summary>
        /// 承認日付時間⑤項目名
        /// </summary>
        public const String ApprovalDateTime5Caption = "承認日付時間⑤";
        /// <summary>
        /// 修正前伝票ID項目名
        /// </summary>
        public const String OldIdCaption = "修正前伝票ID";
        /// <summary>
        /// 初代伝票ID項目名
        /// </summary>
        public const String OrgIdCaption = "初代伝票ID";
        /// <summary>
        /// 予備１項目名
        /// </summary>
        public const String Reserve1Caption = "予備１";
        /// <summary>
        /// 予備２項目名
        /// </summary>
        public const String Reserve2Caption = "予備２";
        /// <summary>
        /// 予備３項目名
        /// </summary>
        public const String Reserve3Caption = "予備３";
        /// <summary>
        /// 予備金額１項目名
        /// </summary>
        public const String ReserveMoney1Caption = "予備金額１";
        /// <summary>
        /// 予備金額２項目名
        /// </summary>
        public const String ReserveMoney2Caption = "予備金額２";
        /// <summary>
        /// 予備金額３項目名
        /// </summary>
        public const String ReserveMoney3Caption = "予備金額３";
        /// <summary>
        /// 予備文字列１項目名
        /// </summary>
        public const String ReserveString1Caption = "予備文字列１";
        /// <summary>
        /// 予備文字列１桁
        /// </summary>
        public const Int32 ReserveString1Length = 64;
        /// <summary>
        /// 予備文字列２項目名
        /// </summary>
        public const String ReserveString2Caption = "予備文字列２";
        /// <summary>
        /// 予備文字列２桁
        /// </summary>
        public const Int32 ReserveString2Length = 128;
        /// <summary>
        /// 予備文字列３項目名
        /// </summary>
        public const String ReserveString3Caption = "予備文字列３";
        /// <summary>
        /// 予備文字列３桁
        /// </summary>
        public const Int32 ReserveString3Length = 256;
        /// <summary>
        /// 更新日付時間項目名
        /// </summary>
        public const String UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private String m_InvalidMessage = String.Empty;

        /// <summary>
        /// バリデートID 伝票IDをチェックする
        /// </summary>
        /// <param name="id">伝票ID</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateId(Int32 id, Boolean throwOnError, Object tag)
        {
            // Each static check runs its rules inside ValidateItemHelper and reports a Boolean
            // result. With throwOnError set to true, Validate expects a failed rule to surface as
            // a TormetoBEException, and it catches that exception per field. The tag argument is
            // passed unchanged to every EntityValidator call so the validator can attach it to its
            // message.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The bound passed to CheckGreater is 0, and IdCaption names the field in any
                    // message. Whether an id of exactly 0 passes depends on how CheckGreater
                    // treats its bound, so read EntityValidator before relying on either outcome.
                    EntityValidator.CheckGreater(id, 0, IdCaption, tag);
                });
        }

        /// <summary>
        /// バリデートMgrId 会計IDをチェックする
        /// </summary>
        /// <param name="mgrId">会計ID</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateMgrId(Int32 mgrId, Boolean throwOnError, Object tag)
        {
            // Same shape as ValidateId: the management id rule is wrapped in a lambda and passed
            // to ValidateItemHelper with throwOnError, and that helper's Boolean is returned as
            // is.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The slip id, allocation id and approval user ids are compared against 0, but
                    // the management id is compared against 1. Its caption is MgrIdCaption, the
                    // only caption built by String.Format, which is why that member is static
                    // readonly rather than const: a const needs a compile-time value.
                    EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
                });
        }

        /// <summary>
        /// バリデートLockType ロック区分をチェックする
        /// </summary>
        /// <param name="lockType">ロック区分</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateLockType(MasterLockType lockType, Boolean throwOnError, Object tag)
        {
            // Public static like the other checks, but Validate does not call it, so an instance's
            // LockType is only checked when a caller invokes this method directly.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // CheckEnum receives both the value and typeof(MasterLockType), so the
                    // validator is told which enum the value must belong to. Every enum-typed
                    // column below follows this same value, type, caption and tag pattern.
                    EntityValidator.CheckEnum(lockType, typeof(MasterLockType), LockTypeCaption, tag);
                });
        }
        

        /// <summary>
        /// バリデートDate 伝票日付をチェックする
        /// </summary>
        /// <param name="date">伝票日付</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateDate(IntDate date, Boolean throwOnError, Object tag)
        {
            // The slip date is an IntDate value, and the whole rule is one CheckDateEmpty call
            // inside the usual lambda wrapper.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The literal false is passed through to CheckDateEmpty as a flag whose
                    // meaning lives in EntityValidator. This is the only call in the class that
                    // passes such a flag, so keep it if the check is rewritten.
                    EntityValidator.CheckDateEmpty(date, false, DateCaption, tag);
                });
        }

        /// <summary>
        /// バリデートNumber 伝票番号をチェックする
        /// </summary>
        /// <param name="number">伝票番号</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateNumber(Int32 number, Boolean throwOnError, Object tag)
        {
            // The slip number is the only integer column here with both a lower bound (0) and an
            // upper bound (99999), checked by two calls in one lambda.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The lower bound runs first. If this call throws under throwOnError, the rest
                    // of the lambda does not run, so the upper bound is only evaluated for values
                    // that got past this line.
                    EntityValidator.CheckGreater(number, 0, NumberCaption, tag);
                    // Both bound calls pass NumberCaption, so a message from either bound names
                    // the same field. Changing the upper limit means changing only this literal,
                    // since no named constant holds it.
                    EntityValidator.CheckLessThan(number, 99999, NumberCaption, tag);
                });
        }

        /// <summary>
        /// バリデートJournalClass 仕訳区分をチェックする
        /// </summary>
        /// <param name="journalClass">仕訳区分</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateJournalClass(JournalClass journalClass, Boolean throwOnError, Object tag)
        {
            // On a new instance this check sees JournalClass.Normal, not the enum's default value,
            // because m_JournalClass has an explicit initializer.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The enum type passed here has to match the column's declared type, or the
                    // validator would test the value against the wrong set of members.
                    EntityValidator.CheckEnum(journalClass, typeof(JournalClass), JournalClassCaption, tag);
                });
        }

        /// <summary>
        /// バリデートState 状態区分をチェックする
        /// </summary>
        /// <param name="state">状態区分</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateState(JournalState state, Boolean throwOnError, Object tag)
        {
            // m_State has no initializer, so a new instance hands the default value of
            // JournalState to this check until State is set.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Same CheckEnum pattern as the other enum columns, with StateCaption as the
                    // label in messages.
                    EntityValidator.CheckEnum(state, typeof(JournalState), StateCaption, tag);
                });
        }
        /// <summary>
        /// Checks the input program class against its own enum type. It is wrapped the same way as
        /// the checks above, and Validate calls it between the state and allocation id checks.
        /// </summary>
        public static bool ValidateInputProgramClass(InputProgramClass inputProgramClass, Boolean throwOnError, Object tag)
        {
            // The result is whatever ValidateItemHelper returns for the lambda below, with
            // throwOnError passed through unchanged.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // m_InputProgramClass has no initializer either, so an unset instance reaches
                    // this line with the enum's default value.
                    EntityValidator.CheckEnum(inputProgramClass, typeof(InputProgramClass), InputProgramClassCaption, tag);
                });
        }

        /// <summary>
        /// バリデートJournalAllocationId 仕訳配賦IDをチェックする
        /// </summary>
        /// <param name="journalAllocationId">仕訳配賦ID</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateJournalAllocationId(Int32 journalAllocationId, Boolean throwOnError, Object tag)
        {
            // Same wrapper as ValidateId, applied to the allocation id, which an instance holds as
            // 0 until it is assigned.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The bound is 0, as for the slip id and the approval user ids, and
                    // JournalAllocationIdCaption labels any message.
                    EntityValidator.CheckGreater(journalAllocationId, 0, JournalAllocationIdCaption, tag);
                });
        }

        /// <summary>
        /// バリデートInputMode 仕訳受入区分をチェックする
        /// </summary>
        /// <param name="inputMode">仕訳受入区分</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateInputMode(JournalInputMode inputMode, Boolean throwOnError, Object tag)
        {
            // Checks the journal input mode through the wrapper. m_InputMode has no initializer,
            // so its default enum value is what an untouched instance supplies.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The enum type is JournalInputMode, which matches the InputMode property's
                    // declared type.
                    EntityValidator.CheckEnum(inputMode, typeof(JournalInputMode), InputModeCaption, tag);
                });
        }
        /// <summary>
        /// バリデートAuxiliaryInputMode 入力補助区分をチェックする
        /// </summary>
        /// <param name="auxiliaryInputMode">入力補助区分</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateAuxiliaryInputMode(AuxiliaryInputMode auxiliaryInputMode, Boolean throwOnError, Object tag)
        {
            // This class's own static check for the auxiliary input mode, using the same single
            // CheckEnum call as the other enum columns.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // AuxiliaryInputModeCaption labels the message, and the value is tested
                    // against the AuxiliaryInputMode enum type.
                    EntityValidator.CheckEnum(auxiliaryInputMode, typeof(AuxiliaryInputMode), AuxiliaryInputModeCaption, tag);
                });
        }

        /// <summary>
        /// バリデートInputModuleName 入力モジュール名をチェックする
        /// </summary>
        /// <param name="inputModuleName">入力モジュール名</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateInputModuleName(String inputModuleName, Boolean throwOnError, Object tag = null)
        {
            // This is the only check whose tag has a default (null), so a caller may pass just the
            // value and the flag.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Null is checked before length. If this call throws, the length call is
                    // skipped. Values read from InputModuleName have already been through the
                    // setter, which turns null into an empty string before storing.
                    EntityValidator.CheckNull(inputModuleName, InputModuleNameCaption, tag);
                    // The limit is InputModuleNameLength, 64. Because the setter trims trailing
                    // white space first, a name of 64 characters followed by three spaces is
                    // stored and measured as 64 characters.
                    EntityValidator.CheckLength(inputModuleName, InputModuleNameLength, InputModuleNameCaption, tag);
                });
        }
        /// <summary>
        /// バリデートApprovalAreaUserId1 承認ユーザーID①をチェックする
        /// </summary>
        /// <param name="approvalAreaUserId1">承認ユーザーID①</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateApprovalAreaUserId1(Int32 approvalAreaUserId1, Boolean throwOnError, Object tag)
        {
            // The first of five near-identical approval user checks. Each takes a separate value
            // and caption, so a message names the slot that failed.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The bound is 0, the same as for the slip id. A slot left unassigned holds 0,
                    // because its backing field has no initializer.
                    EntityValidator.CheckGreater(approvalAreaUserId1, 0, ApprovalAreaUserId1Caption, tag);
                });
        }

        /// <summary>
        /// バリデートApprovalAreaUserId2 承認ユーザーID②をチェックする
        /// </summary>
        /// <param name="approvalAreaUserId2">承認ユーザーID②</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateApprovalAreaUserId2(Int32 approvalAreaUserId2, Boolean throwOnError, Object tag)
        {
            // Second approval slot, checked by the same rule as the first under its own caption.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // ApprovalAreaUserId2Caption keeps this slot's messages distinct from the
                    // other four.
                    EntityValidator.CheckGreater(approvalAreaUserId2, 0, ApprovalAreaUserId2Caption, tag);
                });
        }

        /// <summary>
        /// バリデートApprovalAreaUserId3 承認ユーザーID③をチェックする
        /// </summary>
        /// <param name="approvalAreaUserId3">承認ユーザーID③</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateApprovalAreaUserId3(Int32 approvalAreaUserId3, Boolean throwOnError, Object tag)
        {
            // Third approval slot, using the same wrapper and bound.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The bound of 0 and the caption are the only inputs besides the value and
                    // tag.
                    EntityValidator.CheckGreater(approvalAreaUserId3, 0, ApprovalAreaUserId3Caption, tag);
                });
        }

        /// <summary>
        /// バリデートApprovalAreaUserId4 承認ユーザーID④をチェックする
        /// </summary>
        /// <param name="approvalAreaUserId4">承認ユーザーID④</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateApprovalAreaUserId4(Int32 approvalAreaUserId4, Boolean throwOnError, Object tag)
        {
            // Fourth approval slot, identical in form to the three above.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // ApprovalAreaUserId4Caption labels failures for this slot.
                    EntityValidator.CheckGreater(approvalAreaUserId4, 0, ApprovalAreaUserId4Caption, tag);
                });
        }

        /// <summary>
        /// バリデートApprovalAreaUserId5 承認ユーザーID⑤をチェックする
        /// </summary>
        /// <param name="approvalAreaUserId5">承認ユーザーID⑤</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateApprovalAreaUserId5(Int32 approvalAreaUserId5, Boolean throwOnError, Object tag)
        {
            // Fifth and last approval slot. The five approval date-time columns have captions but
            // no check methods in this class.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Same rule as the other slots, so a change to the approval user bound has to
                    // be made in all five methods.
                    EntityValidator.CheckGreater(approvalAreaUserId5, 0, ApprovalAreaUserId5Caption, tag);
                });
        }
        /// <summary>
        /// バリデートOldId 修正前伝票IDをチェックする
        /// </summary>
        /// <param name="oldId">修正前伝票ID</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateOldId(Int32 oldId, Boolean throwOnError, Object tag)
        {
            // The pre-correction slip id gets a single CheckNull call and no bound, unlike OrgId
            // below.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    EntityValidator.CheckNull(oldId, OldIdCaption, tag);
                });
        }

        /// <summary>
        /// バリデートOrgId 初代伝票IDをチェックする
        /// </summary>
        /// <param name="orgId">初代伝票ID</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateOrgId(Int32 orgId, Boolean throwOnError, Object tag)
        {
            // The original slip id gets two rules in one lambda: a null check, then a lower bound.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Runs first. If it throws under throwOnError, the bound check on the next
                    // line is not reached.
                    EntityValidator.CheckNull(orgId, OrgIdCaption, tag);
                    // The bound of 0 matches the slip id, so the original id is held to the same
                    // lower limit as Id.
                    EntityValidator.CheckGreater(orgId, 0, OrgIdCaption, tag);
                });
        }
        /// <summary>
        /// バリデートReserve1 予備１をチェックする
        /// </summary>
        /// <param name="reserve1">予備１</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateReserve1(Int32 reserve1, Boolean throwOnError, Object tag)
        {
            // Reserve1 through Reserve3 share one rule pair, a null check followed by a lower
            // bound of 0, each under its own caption.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The first of the pair. A throw here ends the lambda before the bound check.
                    EntityValidator.CheckNull(reserve1, Reserve1Caption, tag);
                    // The lower bound of 0 means an unassigned reserve value, which defaults to 0,
                    // is compared at the bound itself.
                    EntityValidator.CheckGreater(reserve1, 0, Reserve1Caption, tag);
                });
        }

        /// <summary>
        /// バリデートReserve2 予備２をチェックする
        /// </summary>
        /// <param name="reserve2">予備２</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateReserve2(Int32 reserve2, Boolean throwOnError, Object tag)
        {
            // Second integer reserve column, with the same two rules as Reserve1.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Null check first, with Reserve2Caption as the label.
                    EntityValidator.CheckNull(reserve2, Reserve2Caption, tag);
                    // Lower bound of 0, as for Reserve1 and Reserve3.
                    EntityValidator.CheckGreater(reserve2, 0, Reserve2Caption, tag);
                });
        }

        /// <summary>
        /// バリデートReserve3 予備３をチェックする
        /// </summary>
        /// <param name="reserve3">予備３</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateReserve3(Int32 reserve3, Boolean throwOnError, Object tag)
        {
            // Third integer reserve column, with the same two rules as the others.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Null check first, under Reserve3Caption.
                    EntityValidator.CheckNull(reserve3, Reserve3Caption, tag);
                    // Same lower bound of 0, so changing the rule means changing all three reserve
                    // methods.
                    EntityValidator.CheckGreater(reserve3, 0, Reserve3Caption, tag);
                });
        }
        /// <summary>
        /// バリデートReserveMoney1 予備金額１をチェックする
        /// </summary>
        /// <param name="reserveMoney1">予備金額１</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateReserveMoney1(Decimal reserveMoney1, Boolean throwOnError, Object tag)
        {
            // The decimal reserve columns get a null check only, with no range or scale rule.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The caption is written as a literal whose text is the same as
                    // ReserveMoney1Caption, so messages read the same as if the constant were
                    // used. Keep them matching if either changes.
                    EntityValidator.CheckNull(reserveMoney1, "予備金額１", tag);
                });
        }

        /// <summary>
        /// バリデートReserveMoney2 予備金額１をチェックする
        /// </summary>
        /// <param name="reserveMoney2">予備金額１</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateReserveMoney2(Decimal reserveMoney2, Boolean throwOnError, Object tag)
        {
            // Despite its doc text, this checks ReserveMoney2.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Labelled with ReserveMoney2Caption, so a failure names the second money
                    // column.
                    EntityValidator.CheckNull(reserveMoney2, ReserveMoney2Caption, tag);
                });
        }

        /// <summary>
        /// バリデートReserveMoney3 予備金額１をチェックする
        /// </summary>
        /// <param name="reserveMoney3">予備金額１</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateReserveMoney3(Decimal reserveMoney3, Boolean throwOnError, Object tag)
        {
            // Despite its doc text, this checks ReserveMoney3, using the same null-only rule.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Labelled with ReserveMoney3Caption.
                    EntityValidator.CheckNull(reserveMoney3, ReserveMoney3Caption, tag);
                });
        }
        /// <summary>
        /// バリデートReserveString1 予備文字列１をチェックする
        /// </summary>
        /// <param name="reserveString1">予備文字列１</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateReserveString1(String reserveString1, Boolean throwOnError, Object tag)
        {
            // The string reserve columns each get a null check followed by a length limit: 64, 128
            // and 256 characters respectively.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Runs before the length check, so the length call is not reached with a value
                    // that failed here under throwOnError.
                    EntityValidator.CheckNull(reserveString1, ReserveString1Caption, tag);
                    // The limit is ReserveString1Length, 64. The setter has already trimmed
                    // trailing white space from property values, so trailing spaces never count
                    // toward it.
                    EntityValidator.CheckLength(reserveString1, ReserveString1Length, ReserveString1Caption, tag);
                });
        }

        /// <summary>
        /// バリデートReserveString2 予備文字列２をチェックする
        /// </summary>
        /// <param name="reserveString2">予備文字列２</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateReserveString2(String reserveString2, Boolean throwOnError, Object tag)
        {
            // Same pair of rules as ReserveString1, with a 128-character limit.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Null check under ReserveString2Caption.
                    EntityValidator.CheckNull(reserveString2, ReserveString2Caption, tag);
                    // The limit is ReserveString2Length, 128, measured after the setter's TrimEnd.
                    EntityValidator.CheckLength(reserveString2, ReserveString2Length, ReserveString2Caption, tag);
                });
        }

        /// <summary>
        /// バリデートReserveString3 予備文字列３をチェックする
        /// </summary>
        /// <param name="reserveString3">予備文字列３</param>
        /// <param name="throwOnError">エラー例外のスロー可否</param>
        /// <param name="tag">追加情報</param>
        /// <returns>true/false：チェック結果</returns>
        public static bool ValidateReserveString3(String reserveString3, Boolean throwOnError, Object tag)
        {
            // Same pair of rules, with the largest of the three limits.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Null check under ReserveString3Caption.
                    EntityValidator.CheckNull(reserveString3, ReserveString3Caption, tag);
                    // The limit is ReserveString3Length, 256.
                    EntityValidator.CheckLength(reserveString3, ReserveString3Length, ReserveString3Caption, tag);
                });
        }
        /// <summary>
        /// バリデート 入力チェック
        /// </summary>
        /// <returns>チェック結果</returns>
        public Boolean Validate()
        {
            // Collects one line per failed field. Its length at the end decides the return value.
            StringBuilder sb = new StringBuilder();
            // Cleared at the start of every run, so a message from an earlier failed run does not
            // remain after a run that passes.
            m_InvalidMessage = String.Empty;

            // Each check sits in its own try block, so a failure in one field does not skip the
            // fields after it. Only TormetoBEException is caught. Any other exception leaves
            // Validate at once, and m_InvalidMessage stays empty for that call.
            try{ ValidateId(Id, true, Id); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // Every call here passes the field's own current value as the tag, boxing value types,
            // so the validator can include the offending value in its message.
            try{ ValidateMgrId(MgrId, true, MgrId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // The date is passed by its IntDate value, used both as the value to check and as the
            // tag.
            try{ ValidateDate(Date, true, Date); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // Number failing either bound adds a single line, because the static check's lambda
            // stops at the first throw.
            try{ ValidateNumber(Number, true, Number); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // An instance whose JournalClass was never set passes JournalClass.Normal here, from
            // the field initializer.
            try{ ValidateJournalClass(JournalClass, true, JournalClass); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // State is checked, but LockType, which has a check of its own, is not part of this
            // sequence.
            try{ ValidateState(State, true, State); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // Calls the check that has no doc comment, with the same true flag and self-tag as the
            // others.
            try{ ValidateInputProgramClass(InputProgramClass, true, InputProgramClass); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // The allocation id is held to the same lower bound as the slip id.
            try{ ValidateJournalAllocationId(JournalAllocationId, true, JournalAllocationId); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // The journal input mode check, in the same form as the other enum columns.
            try{ ValidateInputMode(InputMode, true, InputMode); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            try { BEJournalHeader.ValidateAuxiliaryInputMode(AuxiliaryInputMode, true, AuxiliaryInputMode); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // InputModuleName arrives already non-null and right-trimmed when it was assigned
            // through its setter.
            try{ ValidateInputModuleName(InputModuleName, true, InputModuleName); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // The five approval user ids are checked in slot order, so their messages appear in
            // the text in that order.
            try{ ValidateApprovalAreaUserId1(ApprovalAreaUserId1, true, ApprovalAreaUserId1); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            try{ ValidateApprovalAreaUserId2(ApprovalAreaUserId2, true, ApprovalAreaUserId2); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            try{ ValidateApprovalAreaUserId3(ApprovalAreaUserId3, true, ApprovalAreaUserId3); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            try{ ValidateApprovalAreaUserId4(ApprovalAreaUserId4, true, ApprovalAreaUserId4); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            try{ ValidateApprovalAreaUserId5(ApprovalAreaUserId5, true, ApprovalAreaUserId5); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // Only the null rule applies to OldId, so any integer value added here reaches the
            // message text only if CheckNull rejects it.
            try{ ValidateOldId(OldId, true, OldId); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // OrgId adds at most one line even though its check has two rules.
            try{ ValidateOrgId(OrgId, true, OrgId); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // The three integer reserves follow, each adding at most one line.
            try{ ValidateReserve1(Reserve1, true, Reserve1); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            try{ ValidateReserve2(Reserve2, true, Reserve2); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            try{ ValidateReserve3(Reserve3, true, Reserve3); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // The three money reserves follow, with the null rule only.
            try{ ValidateReserveMoney1(ReserveMoney1, true, ReserveMoney1); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            try{ ValidateReserveMoney2(ReserveMoney2, true, ReserveMoney2); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            try{ ValidateReserveMoney3(ReserveMoney3, true, ReserveMoney3); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // The three string reserves come last. Their setters trim before the length limits are
            // applied.
            try{ ValidateReserveString1(ReserveString1, true, ReserveString1); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            try{ ValidateReserveString2(ReserveString2, true, ReserveString2); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            try{ ValidateReserveString3(ReserveString3, true, ReserveString3); }
            catch(TormetoBEException ex){ sb.AppendLine(ex.Message); }

            // Any appended line makes the builder non-empty. For example, if Number and OrgId both
            // fail, the builder holds two lines, each ending with Environment.NewLine, and the
            // method returns false.
            if (0 < sb.Length)
            {
                // The joined text, including the trailing line break after the last message, is
                // what GetInvalidMessage returns until the next Validate call.
                m_InvalidMessage = sb.ToString();
                // Reports failure only after every field has had its turn, so the message lists
                // every failed field, not just the first.
                return false;
            }
            else
            {
                // On success m_InvalidMessage keeps the empty string set at the start of this
                // call.
                return true;
            }
        }

        /// <summary>
        /// 伝票ID
        /// </summary>
        [ToStringParameter]
        public Int32 Id { get { return m_Id; } set { m_Id = value; } }
        /// <summary>
        /// Starts at 0 until assigned, and Validate passes that 0 to the CheckGreater bound of 0.
        /// </summary>
        private Int32 m_Id;

        /// <summary>
        /// ロック区分
        /// </summary>
        [ToStringParameter]
        public MasterLockType LockType { get { return m_LockType; } set { m_LockType = value; } }
        /// <summary>
        /// Holds the default value of MasterLockType until set. Validate does not check it.
        /// </summary>
        private MasterLockType m_LockType;

        /// <summary>
        /// 会計ID
        /// </summary>
        [ToStringParameter]
        public Int32 MgrId { get { return m_MgrId; } set { m_MgrId = value; } }
        /// <summary>
        /// Starts at 0 until assigned. Its check uses a bound of 1, not 0.
        /// </summary>
        private Int32 m_MgrId;

        /// <summary>
        /// 伝票日付
        /// </summary>
        public IntDate Date { get { return m_Date; } set { m_Date = value; } }
        /// <summary>
        /// IntDate's default value applies until Date is assigned, and that is what CheckDateEmpty
        /// sees.
        /// </summary>
        private IntDate m_Date;

        /// <summary>
        /// 伝票番号
        /// </summary>
        public Int32 Number { get { return m_Number; } set { m_Number = value; } }
        /// <summary>
        /// Starts at 0, which is also the lower bound passed by ValidateNumber.
        /// </summary>
        private Int32 m_Number;

        /// <summary>
        /// 仕訳区分
        /// </summary>
        public JournalClass JournalClass { get { return m_JournalClass; } set { m_JournalClass = value; } }
        /// <summary>
        /// Initialized to Normal, so new instances carry that class without any explicit
        /// assignment.
        /// </summary>
        private JournalClass m_JournalClass = JournalClass.Normal;

        /// <summary>
        /// 状態区分
        /// </summary>
        [ToStringParameter]
        public JournalState State { get { return m_State; } set { m_State = value; } }
        /// <summary>
        /// No initializer, so the default JournalState value applies until set.
        /// </summary>
        private JournalState m_State;

        /// <summary>
        /// 消込み状態
        /// </summary>
        [ToStringParameter]
        public bool VanishState { get { return m_VanishState; } set { m_VanishState = value; } }
        /// <summary>
        /// Has a caption but no check method, and Validate does not look at it.
        /// </summary>
        private bool m_VanishState;

        /// <summary>
        /// 入力プログラム区分
        /// </summary>
        public InputProgramClass InputProgramClass { get { return m_InputProgramClass; } set { m_InputProgramClass = value; } }
        private InputProgramClass m_InputProgramClass;

        /// <summary>
        /// 仕訳配賦ID
        /// </summary>
        [ToStringParameter]
        public Int32 JournalAllocationId { get { return m_JournalAllocationId; } set { m_JournalAllocationId = value; } }
        private Int32 m_JournalAllocationId;

        /// <summary>
        /// 仕訳受入区分
        /// </summary>
        public JournalInputMode InputMode { get { return m_InputMode; } set { m_InputMode = value; } }
        private JournalInputMode m_InputMode;

        /// <summary>
        /// 入力補助区分
        /// </summary>
        public AuxiliaryInputMode AuxiliaryInputMode { get { return m_AuxiliaryInputMode; } set { m_AuxiliaryInputMode = value; } }
        private AuxiliaryInputMode m_AuxiliaryInputMode;

        /// <summary>
        /// 入力モジュール名
        /// </summary>
        [ToStringParameter]
        public String InputModuleName { get { return m_InputModuleName; } set { m_InputModuleName = (value ?? String.Empty).TrimEnd(); } }
        /// <summary>
        /// Starts as String.Empty, so the getter returns an empty string even before the setter
        /// runs.
        /// </summary>
        private String m_InputModuleName = String.Empty;

        /// <summary>
        /// 入力ユーザーID
        /// </summary>
        [ToStringParameter]
        public Int32 InputAreaUserId { get { return m_InputAreaUserId; } set { m_InputAreaUserId = value; } }
        /// <summary>
        /// Has a caption but no check method. Validate skips it.
        /// </summary>
        private Int32 m_InputAreaUserId;

        /// <summary>
        /// 承認ユーザーID①
        /// </summary>
        public Int32 ApprovalAreaUserId1 { get { return m_ApprovalAreaUserId1; } set { m_ApprovalAreaUserId1 = value; } }
        /// <summary>
        /// The five approval user id fields start at 0, and each is checked against a bound of 0.
        /// </summary>
        private Int32 m_ApprovalAreaUserId1;

        /// <summary>
        /// 承認ユーザーID②
        /// </summary>
        public Int32 ApprovalAreaUserId2 { get { return m_ApprovalAreaUserId2; } set { m_ApprovalAreaUserId2 = value; } }
        private Int32 m_ApprovalAreaUserId2;

        /// <summary>
        /// 承認ユーザーID③
        /// </summary>
        public Int32 ApprovalAreaUserId3 { get { return m_ApprovalAreaUserId3; } set { m_ApprovalAreaUserId3 = value; } }
        private Int32 m_ApprovalAreaUserId3;

        /// <summary>
        /// 承認ユーザーID④
        /// </summary>
        public Int32 ApprovalAreaUserId4 { get { return m_ApprovalAreaUserId4; } set { m_ApprovalAreaUserId4 = value; } }
        private Int32 m_ApprovalAreaUserId4;

        /// <summary>
        /// 承認ユーザーID⑤
        /// </summary>
        public Int32 ApprovalAreaUserId5 { get { return m_ApprovalAreaUserId5; } set { m_ApprovalAreaUserId5 = value; } }
        private Int32 m_ApprovalAreaUserId5;

        /// <summary>
        /// 承認日付時間①
        /// </summary>
        public DateTime ApprovalDateTime1 { get { return m_ApprovalDateTime1; } set { m_ApprovalDateTime1 = value; } }
        /// <summary>
        /// DateTime fields default to DateTime.MinValue until assigned, and none of the five
        /// approval times is checked by Validate.
        /// </summary>
        private DateTime m_ApprovalDateTime1;

        /// <summary>
        /// 承認日付時間②
        /// </summary>
        public DateTime ApprovalDateTime2 { get { return m_ApprovalDateTime2; } set { m_ApprovalDateTime2 = value; } }
        private DateTime m_ApprovalDateTime2;

        /// <summary>
        /// 承認日付時間③
        /// </summary>
        public DateTime ApprovalDateTime3 { get { return m_ApprovalDateTime3; } set { m_ApprovalDateTime3 = value; } }
        private DateTime m_ApprovalDateTime3;

        /// <summary>
        /// 承認日付時間④
        /// </summary>
        public DateTime ApprovalDateTime4 { get { return m_ApprovalDateTime4; } set { m_ApprovalDateTime4 = value; } }
        private DateTime m_ApprovalDateTime4;

        /// <summary>
        /// 承認日付時間⑤
        /// </summary>
        public DateTime ApprovalDateTime5 { get { return m_ApprovalDateTime5; } set { m_ApprovalDateTime5 = value; } }
        private DateTime m_ApprovalDateTime5;

        /// <summary>
        /// 修正前伝票ID
        /// </summary>
        [ToStringParameter]
        public Int32 OldId { get { return m_OldId; } set { m_OldId = value; } }
        /// <summary>
        /// Starts at 0, and its check applies only CheckNull.
        /// </summary>
        private Int32 m_OldId;

        /// <summary>
        /// 初代伝票ID
        /// </summary>
        [ToStringParameter]
        public Int32 OrgId { get { return m_OrgId; } set { m_OrgId = value; } }
        /// <summary>
        /// Starts at 0 and is checked against a bound of 0 after a null check.
        /// </summary>
        private Int32 m_OrgId;

        /// <summary>
        /// 予備１
        /// </summary>
        public Int32 Reserve1 { get { return m_Reserve1; } set { m_Reserve1 = value; } }
        /// <summary>
        /// The integer reserves start at 0, each checked by a null rule and a bound of 0.
        /// </summary>
        private Int32 m_Reserve1;

        /// <summary>
        /// 予備２
        /// </summary>
        public Int32 Reserve2 { get { return m_Reserve2; } set { m_Reserve2 = value; } }
        private Int32 m_Reserve2;

        /// <summary>
        /// 予備３
        /// </summary>
        public Int32 Reserve3 { get { return m_Reserve3; } set { m_Reserve3 = value; } }
        private Int32 m_Reserve3;

        /// <summary>
        /// 予備金額１
        /// </summary>
        public Decimal ReserveMoney1 { get { return m_ReserveMoney1; } set { m_ReserveMoney1 = value; } }
        /// <summary>
        /// The decimal reserves start at 0m and are checked for null only.
        /// </summary>
        private Decimal m_ReserveMoney1;

        /// <summary>
        /// 予備金額１
        /// </summary>
        public Decimal ReserveMoney2 { get { return m_ReserveMoney2; } set { m_ReserveMoney2 = value; } }
        private Decimal m_ReserveMoney2;

        /// <summary>
        /// 予備金額１
        /// </summary>
        public Decimal ReserveMoney3 { get { return m_ReserveMoney3; } set { m_ReserveMoney3 = value; } }
        private Decimal m_ReserveMoney3;

        /// <summary>
        /// 予備文字列１
        /// </summary>
        public String ReserveString1 { get { return m_ReserveString1; } set { m_ReserveString1 = (value ?? String.Empty).TrimEnd(); } }
        /// <summary>
        /// Starts empty. The setter stores the right-trimmed value or an empty string for null, and
        /// the stored value is checked against a limit of 64.
        /// </summary>
        private String m_ReserveString1 = String.Empty;

        /// <summary>
        /// 予備文字列２
        /// </summary>
        public String ReserveString2 { get { return m_ReserveString2; } set { m_ReserveString2 = (value ?? String.Empty).TrimEnd(); } }
        /// <summary>
        /// Same setter normalization, with a 128-character limit.
        /// </summary>
        private String m_ReserveString2 = String.Empty;

        /// <summary>
        /// 予備文字列３
        /// </summary>
        public String ReserveString3 { get { return m_ReserveString3; } set { m_ReserveString3 = (value ?? String.Empty).TrimEnd(); } }
        /// <summary>
        /// Same setter normalization, with a 256-character limit.
        /// </summary>
        private String m_ReserveString3 = String.Empty;

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime { get { return m_UpdateTime; } set { m_UpdateTime = value; } }
        /// <summary>
        /// Defaults to DateTime.MinValue until assigned. No check covers it.
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>関数 エラーメッセージを返す
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public String GetInvalidMessage()
        {
            // Returns the text stored by the most recent Validate call. Before any call, or after
            // a passing call, it is the empty string.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 指定オブジェクトへコピーする
        /// </summary>
        /// <param name="obj">コピー先のオブジェクト</param>
        public void CopyTo(BEInputSlipHeader obj)
        {
            // A typed overload that only forwards to BusinessEntityBase.CopyTo. This class copies
            // nothing itself, so which fields reach obj is decided there.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンメソッド
        /// </summary>
        /// <returns>クローンしたオブジェクト</returns>
        public new BEInputSlipHeader Clone()
        {
            // The new modifier hides the base Clone so callers get the concrete type without
            // casting. If the base ever returned another type, this cast would throw
            // InvalidCastException.
            return (BEInputSlipHeader)base.Clone();
        }

        /// <summary>
        /// 画面に表示する情報を取得する
        /// </summary>
        public String DisplayEntity
        {
            // The getter ignores every field value, so each instance shows the same text.
            get
            {
                // A builder holding a single append. Adding more parts here is how the display
                // text would be extended.
                StringBuilder sb = new StringBuilder();
                // Appends only MasterName, the fixed name for this kind of record.
                sb.Append(MasterName);
                // The result equals MasterName exactly, since nothing else was appended.
                return sb.ToString();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEInputSlipHeader()
            : base()
        {
        }
    }
}
