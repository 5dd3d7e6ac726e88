/*
 * Holds one cash-flow adjusted journal header record as plain get/set properties and checks its
 * values against per-field rules. Each static Validate* method wraps one or two EntityValidator
 * calls in a lambda and passes it to ValidateItemHelper along with a caller-chosen throwOnError
 * flag. Validate runs the checks for all 34 stored fields with throwOnError true, catches each
 * TormetoBEException, and keeps the joined messages in m_InvalidMessage; ValidateForAs does the
 * same for six fields. Setters never check, so callers set values, run Validate or ValidateForAs,
 * then read GetInvalidMessage. CopyTo and Clone defer to the base class, and DisplayEntity builds
 * a label from Date and Number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// キャッシュ・フロー調整仕訳専用の伝票です。
    /// </summary>
    [Serializable]
    public class BECashFlowAdjustedJournalHeader : BusinessEntityBase, IReferenceMgrId, IMgrMasterLock, IJournalHeader
    {

        #region 定数定義

        #region IPhysicalTable
        /// <summary>
        /// 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "CashFlowAdjustedJournalHeader";
        #endregion

        #region IMasterEntity
        /// <summary>
        /// マスタの名称
        /// </summary>
        public const string MasterName = "キャッシュ・フロー調整仕訳ヘッダー";
        #endregion
        /// <summary>
        /// 項目名：伝票ID
        /// </summary>
        public const string IdCaption = "伝票ID";
        /// <summary>
        /// 項目名：会計区分ID
        /// </summary>
        public const string MgrIdCaption = "会計区分ID";
        /// <summary>
        /// 項目名：伝票日付
        /// </summary>
        public const string DateCaption = "伝票日付";
        /// <summary>
        /// 項目名：伝票番号
        /// </summary>
        public const string NumberCaption = "伝票番号";
        /// <summary>
        /// 項目名：状態区分
        /// </summary>
        public const string StateCaption = "状態区分";
        /// <summary>
        /// 項目名：伝票内行数
        /// </summary>
        public const string LineTotalCountCaption = "伝票内行数";
        /// <summary>
        /// 項目名：会計処理日付
        /// </summary>
        public const string AccProcessDateCaption = "会計処理日付";
        /// <summary>
        /// 項目名：入力日付時間
        /// </summary>
        public const string InputDateTimeCaption = "入力日付時間";
        /// <summary>
        /// 項目名：入力ユーザーID
        /// </summary>
        public const string InputAreaUserIdCaption = "入力ユーザーID";
        /// <summary>
        /// 項目名：削除日付時間
        /// </summary>
        public const string DeleteDateTimeCaption = "削除日付時間";
        /// <summary>
        /// 項目名：削除ユーザーID
        /// </summary>
        public const string DeleteAreaUserIdCaption = "削除ユーザーID";
        /// <summary>
        /// 項目名：承認状態
        /// </summary>
        public const string ApprovalRankCaption = "承認状態";
        /// <summary>
        /// 項目名：承認ユーザーID①
        /// </summary>
        public const string ApprovalAreaUserId1Caption = "承認ユーザーID①";
        /// <summary>
        /// 項目名：承認ユーザーID②
        /// </summary>
        public const string ApprovalAreaUserId2Caption = "承認ユーザーID②";
        /// <summary>
        /// 項目名：承認ユーザーID③
        /// </summary>
        public const string ApprovalAreaUserId3Caption = "承認ユーザーID③";
        /// <summary>
        /// 項目名：承認ユーザーID④
        /// </summary>
        public const string ApprovalAreaUserId4Caption = "承認ユーザーID④";
        /// <summary>
        /// 項目名：承認ユーザーID⑤
        /// </summary>
        public const string ApprovalAreaUserId5Caption = "承認ユーザーID⑤";
        /// <summary>
        /// 項目名：承認日付時間①
        /// </summary>
        public const string ApprovalDateTime1Caption = "承認日付時間①";
        /// <summary>
        /// 項目名：承認日付時間②
        /// </summary>
        public const string ApprovalDateTime2Caption = "承認日付時間②";
        /// <summary>
        /// 項目名：承認日付時間③
        /// </summary>
        public const string ApprovalDateTime3Caption = "承認日付時間③";
        /// <summary>
        /// 項目名：承認日付時間④
        /// </summary>
        public const string ApprovalDateTime4Caption = "承認日付時間④";
        /// <summary>
        /// 項目名：承認日付時間⑤
        /// </summary>
        public const string ApprovalDateTime5Caption = "承認日付時間⑤";
        /// <summary>
        /// 項目名：修正前伝票ID
        /// </summary>
        public const string OldIdCaption = "修正前伝票ID";
        /// <summary>
        /// 項目名：初代伝票ID
        /// </summary>
        public const string OrgIdCaption = "初代伝票ID";
        /// <summary>
        /// 項目名：予備１
        /// </summary>
        public const string Reserve1Caption = "予備１";
        /// <summary>
        /// 項目名：予備２
        /// </summary>
        public const string Reserve2Caption = "予備２";
        /// <summary>
        /// 項目名：予備３
        /// </summary>
        public const string Reserve3Caption = "予備３";
        /// <summary>
        /// 項目名：予備金額１
        /// </summary>
        public const string ReserveMoney1Caption = "予備金額１";
        /// <summary>
        /// 項目名：予備金額２
        /// </summary>
        public const string ReserveMoney2Caption = "予備金額２";
        /// <summary>
        /// 項目名：予備金額３
        /// </summary>
        public const string ReserveMoney3Caption = "予備金額３";
        /// <summary>
        /// 項目名：予備文字列１
        /// </summary>
        public const string ReserveString1Caption = "予備文字列１";
        /// <summary>
        /// 項目長：予備文字列１
        /// </summary>
        public const int ReserveString1Length = 64;
        /// <summary>
        /// 項目名：予備文字列２
        /// </summary>
        public const string ReserveString2Caption = "予備文字列２";
        /// <summary>
        /// 項目長：予備文字列２
        /// </summary>
        public const int ReserveString2Length = 128;
        /// <summary>
        /// 項目名：予備文字列３
        /// </summary>
        public const string ReserveString3Caption = "予備文字列３";
        /// <summary>
        /// 項目長：予備文字列３
        /// </summary>
        public const int ReserveString3Length = 256;
        /// <summary>
        /// 項目名：更新日付時間
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        #endregion

        #region プロパティ 変更不可な公開プロパティ
        // 項目XMLに基づき作成
        #endregion

        #region プロパティ 変更可、チェック機構から除外される非公開プロパティ
        // IMgrMasterLockインターフェイス参照
        #endregion

        // 項目XMLに基づき作成
        #region プロパティ 変更可、チェック機構に含まれる非公開プロパティ
        private string m_InvalidMessage = string.Empty;
        #endregion

        #region プロパティ 変更可、チェック機構から除外される公開プロパティ
        /// <summary>
        /// Backing fields for the public properties further down. Each setter writes its field
        /// directly with no check, so a bad value set through a property stays in place until
        /// Validate or ValidateForAs reports it. A new instance holds the type defaults for these
        /// fields, because the constructor sets nothing.
        /// </summary>
        private int m_Id;
        /// <summary>
        /// ValidateMgrId passes bound 1 to CheckGreater, while ValidateId passes 0, so the two ids
        /// are held to different lower-limit arguments.
        /// </summary>
        private int m_MgrId;
        /// <summary>
        /// Voucher date as an IntDate; DisplayEntity turns it into the first part of its label with
        /// an explicit int cast.
        /// </summary>
        private IntDate m_Date;
        private int m_Number;
        /// <summary>
        /// Journal state; ValidateState hands it to CheckEnum together with typeof(JournalState),
        /// so the enum type it is tested against is given explicitly.
        /// </summary>
        private JournalState m_State;
        /// <summary>
        /// Line count of the voucher; its check passes bound 1 to CheckGreater, and a new instance
        /// holds 0 until it is set.
        /// </summary>
        private int m_LineTotalCount;
        /// <summary>
        /// Accounting processing date; it is checked with the same CheckDateEmpty call and false
        /// flag as the voucher date, and it is one of the six fields ValidateForAs checks.
        /// </summary>
        private IntDate m_AccProcessDate;
        /// <summary>
        /// Input time; a new instance holds default(DateTime), which is DateTime.MinValue, until it
        /// is set.
        /// </summary>
        private DateTime m_InputDateTime;
        private int m_InputAreaUserId;
        private DateTime m_DeleteDateTime;
        private int m_DeleteAreaUserId;
        /// <summary>
        /// Approval state; it is checked with CheckEnum against typeof(ApprovalRank), the same way
        /// the journal state is checked.
        /// </summary>
        private ApprovalRank m_ApprovalRank;
        /// <summary>
        /// Five numbered approver slots. Slot n pairs with the m_ApprovalDateTime field of the same
        /// number. Each id is checked by CheckGreater with bound 0, and each time by CheckNull.
        /// </summary>
        private int m_ApprovalAreaUserId1;
        private int m_ApprovalAreaUserId2;
        private int m_ApprovalAreaUserId3;
        private int m_ApprovalAreaUserId4;
        private int m_ApprovalAreaUserId5;
        private DateTime m_ApprovalDateTime1;
        private DateTime m_ApprovalDateTime2;
        private DateTime m_ApprovalDateTime3;
        private DateTime m_ApprovalDateTime4;
        private DateTime m_ApprovalDateTime5;
        /// <summary>
        /// Both this id and the next get CheckGreater with bound 0; only OrgId is also among the
        /// six fields ValidateForAs checks.
        /// </summary>
        private int m_OldId;
        private int m_OrgId;
        /// <summary>
        /// Three spare integers; each check runs CheckNull and then CheckGreater with bound 0.
        /// </summary>
        private int m_Reserve1;
        private int m_Reserve2;
        private int m_Reserve3;
        /// <summary>
        /// Three spare decimal amounts; their checks call only CheckNull, so no range test is
        /// applied to the amount.
        /// </summary>
        private decimal m_ReserveMoney1;
        private decimal m_ReserveMoney2;
        private decimal m_ReserveMoney3;
        /// <summary>
        /// The spare strings start as string.Empty, and their setters turn null into empty, so the
        /// getters never return null. Their length limits are 64, 128 and 256, taken from the
        /// ReserveString*Length constants.
        /// </summary>
        private string m_ReserveString1 = string.Empty;
        private string m_ReserveString2 = string.Empty;
        private string m_ReserveString3 = string.Empty;
        /// <summary>
        /// Last update time; ValidateUpdateTime applies only CheckNull to it, and Validate runs
        /// that check last.
        /// </summary>
        private DateTime m_UpdateTime;

        #endregion

        #region Validateメソッド

        /// <summary>
        /// 項目 伝票IDの整合性をチェックします。
        /// </summary>
        /// <param name="id">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateId(Int32 id, bool throwOnError = true, object tag = null)
        {
            // The rule runs inside a lambda given to ValidateItemHelper with throwOnError, so one
            // rule body serves both modes of the flag. Validate calls this with true and catches
            // TormetoBEException, so with true a failed check is expected to surface as that
            // exception.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Id gets bound 0, and IdCaption names the field in any message. The tag is passed
                // through unchanged; Validate supplies the Id value itself as the tag.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// 項目 会計区分IDの整合性をチェックします。
        /// </summary>
        /// <param name="mgrId">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateMgrId(Int32 mgrId, bool throwOnError = true, object tag = null)
        {
            // throwOnError defaults to true and tag to null, so a one-argument call checks with
            // throwing on. Several later checks have no such defaults and need all three
            // arguments.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The bound here is 1, not the 0 used for Id; changing either literal changes
                // which ids Validate rejects.
                EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
            });
        }

        /// <summary>
        /// 項目 伝票日付の整合性をチェックします。
        /// </summary>
        /// <param name="date">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateDate(IntDate date, bool throwOnError = true, object tag = null)
        {
            // Wraps a single CheckDateEmpty call, as ValidateAccProcessDate does; only Validate
            // calls this method, not ValidateForAs.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The false second argument matches the AccProcessDate check, so the two dates
                // follow the same empty-date rule. Changing it here alone would make them differ.
                EntityValidator.CheckDateEmpty(date, false, DateCaption, tag);//原則未入力許可
            });
        }

        /// <summary>
        /// 項目 伝票番号の整合性をチェックします。
        /// </summary>
        /// <param name="number">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateNumber(Int32 number, bool throwOnError = true, object tag = null)
        {
            // Both bounds for the voucher number sit in one lambda, so the number can fail at
            // either end.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The lower bound argument is 0, the same as for Id.
                EntityValidator.CheckGreater(number, 0, NumberCaption, tag);
                // The upper bound is 99999 through CheckLessThan. Validate wraps this whole method
                // in one try, so it appends at most one line for Number per run, even though two
                // bounds are checked.
                EntityValidator.CheckLessThan(number, 99999, NumberCaption, tag);
            });
        }

        /// <summary>
        /// 項目 状態区分の整合性をチェックします。
        /// </summary>
        /// <param name="state">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateState(JournalState state, bool throwOnError, object tag = null)
        {
            // Unlike the checks above, throwOnError has no default here and must be passed; tag
            // still defaults to null.
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckEnum gets the value together with typeof(JournalState), and StateCaption
                // labels any failure.
                EntityValidator.CheckEnum(state, typeof(JournalState), StateCaption, tag);
            });
        }

        /// <summary>
        /// 項目 伝票内行数の整合性をチェックします。
        /// </summary>
        /// <param name="lineTotalCount">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateLineTotalCount(Int32 lineTotalCount, bool throwOnError, object tag)
        {
            // Both throwOnError and tag are required parameters here, so every call site must
            // spell them out.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The bound is 1, the same literal used for MgrId and InputAreaUserId.
                EntityValidator.CheckGreater(lineTotalCount, 1, LineTotalCountCaption, tag);
            });
        }

        /// <summary>
        /// 項目 会計処理日付の整合性をチェックします。
        /// </summary>
        /// <param name="accProcessDate">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateAccProcessDate(IntDate accProcessDate, bool throwOnError, object tag)
        {
            // Called from both Validate and ValidateForAs, so any change to this rule affects
            // both.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The same CheckDateEmpty call with false as ValidateDate, but with
                // AccProcessDateCaption in the message so the two dates can be told apart.
                EntityValidator.CheckDateEmpty(accProcessDate, false, AccProcessDateCaption, tag);//原則未入力許可
            });
        }

        /// <summary>
        /// 項目 入力日付時間の整合性をチェックします。
        /// </summary>
        /// <param name="inputDateTime">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateInputDateTime(DateTime inputDateTime, bool throwOnError = true, object tag = null)
        {
            // throwOnError defaults to true and tag to null here, like the id, date and number
            // checks.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Only CheckNull is applied; the time is given no range test.
                EntityValidator.CheckNull(inputDateTime, InputDateTimeCaption, tag);
            });
        }

        /// <summary>
        /// 項目 入力ユーザーIDの整合性をチェックします。
        /// </summary>
        /// <param name="inputAreaUserId">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateInputAreaUserId(Int32 inputAreaUserId, bool throwOnError = true, object tag = null)
        {
            // Runs in both Validate and ValidateForAs; it has defaults for throwOnError and tag.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The bound is 1, while the delete and approver user ids use 0.
                EntityValidator.CheckGreater(inputAreaUserId, 1, InputAreaUserIdCaption, tag);
            });
        }

        /// <summary>
        /// 項目 削除日付時間の整合性をチェックします。
        /// </summary>
        /// <param name="deleteDateTime">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateDeleteDateTime(DateTime deleteDateTime, bool throwOnError, object tag)
        {
            // Both throwOnError and tag are required for the delete time check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Only CheckNull; Validate passes the stored DeleteDateTime as given, which is
                // DateTime.MinValue on a new instance.
                EntityValidator.CheckNull(deleteDateTime, DeleteDateTimeCaption, tag);
            });
        }

        /// <summary>
        /// 項目 削除ユーザーIDの整合性をチェックします。
        /// </summary>
        /// <param name="deleteAreaUserId">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateDeleteAreaUserId(Int32 deleteAreaUserId, bool throwOnError, object tag)
        {
            // Delete user id check; both flags are required.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The bound is 0, the same as the approver ids, but lower than the 1 used for the
                // input user id.
                EntityValidator.CheckGreater(deleteAreaUserId, 0, DeleteAreaUserIdCaption, tag);
            });
        }

        /// <summary>
        /// 項目 承認状態の整合性をチェックします。
        /// </summary>
        /// <param name="approvalRank">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateApprovalRank(ApprovalRank approvalRank, bool throwOnError, object tag)
        {
            // Approval state check; throwOnError and tag have no defaults.
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckEnum gets typeof(ApprovalRank), matching how State is tested against
                // JournalState.
                EntityValidator.CheckEnum(approvalRank, typeof(ApprovalRank), ApprovalRankCaption, tag);
            });
        }

        /// <summary>
        /// 項目 承認ユーザーID①の整合性をチェックします。
        /// </summary>
        /// <param name="approvalAreaUserId1">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateApprovalAreaUserId1(Int32 approvalAreaUserId1, bool throwOnError, object tag = null)
        {
            // The five approver-id checks differ only in their parameter name and caption.
            // throwOnError is required, while tag defaults to null.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The bound is 0, the same for all five approver slots.
                EntityValidator.CheckGreater(approvalAreaUserId1, 0, ApprovalAreaUserId1Caption, tag);
            });
        }

        /// <summary>
        /// 項目 承認ユーザーID②の整合性をチェックします。
        /// </summary>
        /// <param name="approvalAreaUserId2">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateApprovalAreaUserId2(Int32 approvalAreaUserId2, bool throwOnError, object tag = null)
        {
            // Same rule as slot one, reported under ApprovalAreaUserId2Caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The bound is 0, as for the other approver slots.
                EntityValidator.CheckGreater(approvalAreaUserId2, 0, ApprovalAreaUserId2Caption, tag);
            });
        }

        /// <summary>
        /// 項目 承認ユーザーID③の整合性をチェックします。
        /// </summary>
        /// <param name="approvalAreaUserId3">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateApprovalAreaUserId3(Int32 approvalAreaUserId3, bool throwOnError, object tag = null)
        {
            // Same rule as slot one, reported under the third caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(approvalAreaUserId3, 0, ApprovalAreaUserId3Caption, tag);
            });
        }

        /// <summary>
        /// 項目 承認ユーザーID④の整合性をチェックします。
        /// </summary>
        /// <param name="approvalAreaUserId4">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateApprovalAreaUserId4(Int32 approvalAreaUserId4, bool throwOnError, object tag = null)
        {
            // Same rule as slot one, reported under the fourth caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(approvalAreaUserId4, 0, ApprovalAreaUserId4Caption, tag);
            });
        }

        /// <summary>
        /// 項目 承認ユーザーID⑤の整合性をチェックします。
        /// </summary>
        /// <param name="approvalAreaUserId5">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateApprovalAreaUserId5(Int32 approvalAreaUserId5, bool throwOnError, object tag = null)
        {
            // Same rule as slot one, reported under the fifth caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(approvalAreaUserId5, 0, ApprovalAreaUserId5Caption, tag);
            });
        }

        /// <summary>
        /// 項目 承認日付時間①の整合性をチェックします。
        /// </summary>
        /// <param name="approvalDateTime1">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateApprovalDateTime1(DateTime approvalDateTime1, bool throwOnError, object tag)
        {
            // The five approval-time checks each require throwOnError and tag, unlike the
            // approver-id checks, which default tag to null.
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckNull only, with the slot's own caption so a failing slot can be told apart
                // in the joined message.
                EntityValidator.CheckNull(approvalDateTime1, ApprovalDateTime1Caption, tag);
            });
        }

        /// <summary>
        /// 項目 承認日付時間②の整合性をチェックします。
        /// </summary>
        /// <param name="approvalDateTime2">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateApprovalDateTime2(DateTime approvalDateTime2, bool throwOnError, object tag)
        {
            // Same as slot one, reported under the second approval-time caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(approvalDateTime2, ApprovalDateTime2Caption, tag);
            });
        }

        /// <summary>
        /// 項目 承認日付時間③の整合性をチェックします。
        /// </summary>
        /// <param name="approvalDateTime3">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateApprovalDateTime3(DateTime approvalDateTime3, bool throwOnError, object tag)
        {
            // Same as slot one, reported under the third approval-time caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(approvalDateTime3, ApprovalDateTime3Caption, tag);
            });
        }

        /// <summary>
        /// 項目 承認日付時間④の整合性をチェックします。
        /// </summary>
        /// <param name="approvalDateTime4">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateApprovalDateTime4(DateTime approvalDateTime4, bool throwOnError, object tag)
        {
            // Same as slot one, reported under the fourth approval-time caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(approvalDateTime4, ApprovalDateTime4Caption, tag);
            });
        }

        /// <summary>
        /// 項目 承認日付時間⑤の整合性をチェックします。
        /// </summary>
        /// <param name="approvalDateTime5">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateApprovalDateTime5(DateTime approvalDateTime5, bool throwOnError, object tag)
        {
            // Same as slot one, reported under the fifth approval-time caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(approvalDateTime5, ApprovalDateTime5Caption, tag);
            });
        }

        /// <summary>
        /// 項目 修正前伝票IDの整合性をチェックします。
        /// </summary>
        /// <param name="oldId">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateOldId(Int32 oldId, bool throwOnError, object tag)
        {
            // Both flags are required for this id check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The bound is 0, the same as for OrgId and the spare integers.
                EntityValidator.CheckGreater(oldId, 0, OldIdCaption, tag);
            });
        }

        /// <summary>
        /// 項目 初代伝票IDの整合性をチェックします。
        /// </summary>
        /// <param name="orgId">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateOrgId(Int32 orgId, bool throwOnError, object tag)
        {
            // Called from both Validate and ValidateForAs; it is the last of the six checks in
            // ValidateForAs.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The bound is 0, the same literal as OldId.
                EntityValidator.CheckGreater(orgId, 0, OrgIdCaption, tag);
            });
        }

        /// <summary>
        /// 項目 予備１の整合性をチェックします。
        /// </summary>
        /// <param name="reserve1">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateReserve1(Int32 reserve1, bool throwOnError, object tag)
        {
            // There are two EntityValidator calls in one lambda. Validate still records at most
            // one line for this field per run, because each field has a single try block.
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckNull comes before the bound check, the same order as in the other two
                // spare-integer checks.
                EntityValidator.CheckNull(reserve1, Reserve1Caption, tag);
                // The bound is 0, the same as for OldId and OrgId.
                EntityValidator.CheckGreater(reserve1, 0, Reserve1Caption, tag);
            });
        }

        /// <summary>
        /// 項目 予備２の整合性をチェックします。
        /// </summary>
        /// <param name="reserve2">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateReserve2(Int32 reserve2, bool throwOnError, object tag)
        {
            // Same two-step rule as Reserve1, with Reserve2Caption in the message.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(reserve2, Reserve2Caption, tag);
                EntityValidator.CheckGreater(reserve2, 0, Reserve2Caption, tag);
            });
        }

        /// <summary>
        /// 項目 予備３の整合性をチェックします。
        /// </summary>
        /// <param name="reserve3">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateReserve3(Int32 reserve3, bool throwOnError, object tag)
        {
            // Same two-step rule as Reserve1, with Reserve3Caption in the message.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(reserve3, Reserve3Caption, tag);
                EntityValidator.CheckGreater(reserve3, 0, Reserve3Caption, tag);
            });
        }

        /// <summary>
        /// 項目 予備金額１の整合性をチェックします。
        /// </summary>
        /// <param name="reserveMoney1">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateReserveMoney1(decimal reserveMoney1, bool throwOnError, object tag)
        {
            // The money checks hold only CheckNull, so zero and negative amounts meet no range
            // rule here.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(reserveMoney1, ReserveMoney1Caption, tag);
            });
        }

        /// <summary>
        /// 項目 予備金額１の整合性をチェックします。
        /// </summary>
        /// <param name="reserveMoney2">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateReserveMoney2(decimal reserveMoney2, bool throwOnError, object tag)
        {
            // Same CheckNull-only rule as the first spare amount, under its own caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(reserveMoney2, ReserveMoney2Caption, tag);
            });
        }

        /// <summary>
        /// 項目 予備金額１の整合性をチェックします。
        /// </summary>
        /// <param name="reserveMoney3">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateReserveMoney3(decimal reserveMoney3, bool throwOnError, object tag)
        {
            // Same CheckNull-only rule as the first spare amount, under its own caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(reserveMoney3, ReserveMoney3Caption, tag);
            });
        }

        /// <summary>
        /// 項目 予備文字列１の整合性をチェックします。
        /// </summary>
        /// <param name="reserveString1">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateReserveString1(string reserveString1, bool throwOnError, object tag)
        {
            // The string is checked as given. A value set through ReserveString1 has already had
            // null turned into empty and trailing whitespace trimmed, but a direct call to this
            // static method can pass null or untrimmed text.
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckNull is placed before CheckLength so the null case is tested first.
                EntityValidator.CheckNull(reserveString1, ReserveString1Caption, tag);
                // The limit is ReserveString1Length (64). A value that came through the property
                // has already lost its trailing spaces, so those spaces never count toward the
                // limit.
                EntityValidator.CheckLength(reserveString1, ReserveString1Length, ReserveString1Caption, tag);
            });
        }

        /// <summary>
        /// 項目 予備文字列２の整合性をチェックします。
        /// </summary>
        /// <param name="reserveString2">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateReserveString2(string reserveString2, bool throwOnError, object tag)
        {
            // Same scheme as the first spare string, with its own limit constant.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(reserveString2, ReserveString2Caption, tag);
                // The limit is ReserveString2Length (128).
                EntityValidator.CheckLength(reserveString2, ReserveString2Length, ReserveString2Caption, tag);
            });
        }

        /// <summary>
        /// 項目 予備文字列３の整合性をチェックします。
        /// </summary>
        /// <param name="reserveString3">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateReserveString3(string reserveString3, bool throwOnError, object tag)
        {
            // Same scheme as the first spare string, with its own limit constant.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(reserveString3, ReserveString3Caption, tag);
                // The limit is ReserveString3Length (256), the largest of the three.
                EntityValidator.CheckLength(reserveString3, ReserveString3Length, ReserveString3Caption, tag);
            });
        }

        /// <summary>
        /// 項目 更新日付時間の整合性をチェックします。
        /// </summary>
        /// <param name="updateTime">チェックする値</param>
        /// <param name="throwOnError">エラーが起こったら例外処理を行うかどうか</param>
        /// <param name="tag">入れ子になった呼び出し/コールチェーンで一意性を示すトークン</param>
        /// <returns>整合性について</returns>
        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            // Both flags are required for the update-time check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckNull only; there is no comparison with InputDateTime or any other field.
                EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
            });
        }

        /// <summary>
        /// 自身の項目の整合性をチェックします
        /// </summary>
        /// <returns>整合性について</returns>
        public bool Validate()
        {
            // A fresh builder on each call collects one line per failed field, so nothing carries
            // over from an earlier run.
            StringBuilder message = new StringBuilder();
            // Cleared first so that a message from an earlier failed run of Validate or
            // ValidateForAs cannot outlive a run that passes.
            m_InvalidMessage = string.Empty;

            // Each field check sits in its own try block so that one failure does not stop the
            // rest. All failing fields are reported together, one line per exception message. Only
            // TormetoBEException is caught, so any other exception leaves Validate at once.
            try
            {
                // Each call passes throwOnError true and the field's own value as the tag. The
                // order of these calls sets the order of lines in the message, starting with Id.
                BECashFlowAdjustedJournalHeader.ValidateId(Id, true, Id);
            }
            catch (TormetoBEException e)
            {
                // AppendLine adds the exception text plus a line break, giving one line for each
                // failed field.
                message.AppendLine(e.Message);
            }
            try
            {
                // MgrId is checked against bound 1, so a header left at the default 0 adds a line
                // here if CheckGreater rejects it.
                BECashFlowAdjustedJournalHeader.ValidateMgrId(MgrId, true, MgrId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The IntDate value itself serves as the tag for the date check.
                BECashFlowAdjustedJournalHeader.ValidateDate(Date, true, Date);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateNumber(Number, true, Number);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The enum value is passed both as the checked value and as the tag.
                BECashFlowAdjustedJournalHeader.ValidateState(State, true, State);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // ValidateLineTotalCount has no default arguments, so all three are spelled out,
                // as they are in every call in this method.
                BECashFlowAdjustedJournalHeader.ValidateLineTotalCount(LineTotalCount, true, LineTotalCount);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateAccProcessDate(AccProcessDate, true, AccProcessDate);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The DateTime value is boxed into the object tag parameter.
                BECashFlowAdjustedJournalHeader.ValidateInputDateTime(InputDateTime, true, InputDateTime);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateInputAreaUserId(InputAreaUserId, true, InputAreaUserId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The delete time runs through CheckNull like the other DateTime fields; its value
                // comes from the stored field unchanged.
                BECashFlowAdjustedJournalHeader.ValidateDeleteDateTime(DeleteDateTime, true, DeleteDateTime);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateDeleteAreaUserId(DeleteAreaUserId, true, DeleteAreaUserId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The approval state follows the delete fields and comes before the five approver
                // slots.
                BECashFlowAdjustedJournalHeader.ValidateApprovalRank(ApprovalRank, true, ApprovalRank);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The five approver-id checks and then the five approval-time checks run back to
                // back, so the approval slots can add up to ten lines.
                BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId1(ApprovalAreaUserId1, true, ApprovalAreaUserId1);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId2(ApprovalAreaUserId2, true, ApprovalAreaUserId2);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId3(ApprovalAreaUserId3, true, ApprovalAreaUserId3);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId4(ApprovalAreaUserId4, true, ApprovalAreaUserId4);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId5(ApprovalAreaUserId5, true, ApprovalAreaUserId5);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // Approval times follow all five approver ids, so their lines come after any
                // approver-id lines.
                BECashFlowAdjustedJournalHeader.ValidateApprovalDateTime1(ApprovalDateTime1, true, ApprovalDateTime1);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateApprovalDateTime2(ApprovalDateTime2, true, ApprovalDateTime2);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateApprovalDateTime3(ApprovalDateTime3, true, ApprovalDateTime3);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateApprovalDateTime4(ApprovalDateTime4, true, ApprovalDateTime4);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateApprovalDateTime5(ApprovalDateTime5, true, ApprovalDateTime5);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // OldId and then OrgId come after the approval block.
                BECashFlowAdjustedJournalHeader.ValidateOldId(OldId, true, OldId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateOrgId(OrgId, true, OrgId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The Reserve1 check holds two EntityValidator calls but sits in one try, so it
                // adds at most one line.
                BECashFlowAdjustedJournalHeader.ValidateReserve1(Reserve1, true, Reserve1);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateReserve2(Reserve2, true, Reserve2);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateReserve3(Reserve3, true, Reserve3);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The money checks apply only CheckNull, so their lines appear only if that call
                // throws.
                BECashFlowAdjustedJournalHeader.ValidateReserveMoney1(ReserveMoney1, true, ReserveMoney1);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateReserveMoney2(ReserveMoney2, true, ReserveMoney2);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateReserveMoney3(ReserveMoney3, true, ReserveMoney3);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // ReserveString1 read through the property is never null here, because both the
                // field initializer and the setter use string.Empty.
                BECashFlowAdjustedJournalHeader.ValidateReserveString1(ReserveString1, true, ReserveString1);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateReserveString2(ReserveString2, true, ReserveString2);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                BECashFlowAdjustedJournalHeader.ValidateReserveString3(ReserveString3, true, ReserveString3);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // UpdateTime is checked last, so its message, if any, is the final line.
                BECashFlowAdjustedJournalHeader.ValidateUpdateTime(UpdateTime, true, UpdateTime);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            // Any appended line makes Length positive. AppendLine adds a line break even when
            // e.Message is empty, so such an exception still counts as a failure. Example: if only
            // the Id and Number checks throw, message holds two lines, Id's first, and Validate
            // returns false.
            if (0 < message.Length)
            {
                // The text is stored only on failure; on success m_InvalidMessage stays empty from
                // the reset at the top.
                m_InvalidMessage = message.ToString();
                return false;
            }
            else { return true; }
        }
        /// <summary>
        /// 自身の項目のAS用整合性をチェックします
        /// </summary>
        /// <returns>整合性について</returns>
        public bool ValidateForAs()
        {
            // The collection scheme is the same as in Validate, but it covers six fields: Number,
            // Id, State, AccProcessDate, InputAreaUserId and OrgId, in that order.
            StringBuilder message = new StringBuilder();
            // This shares m_InvalidMessage with Validate, so whichever of the two ran last decides
            // what GetInvalidMessage returns.
            m_InvalidMessage = string.Empty;

            try
            {
                // Number is checked first here, unlike in Validate, where Id leads; the order of
                // the message lines differs between the two methods.
                BECashFlowAdjustedJournalHeader.ValidateNumber(Number, true, Number);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // Id comes second, with the same bound-0 rule as in Validate.
                BECashFlowAdjustedJournalHeader.ValidateId(Id, true, Id);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // State uses the same CheckEnum rule as in Validate.
                BECashFlowAdjustedJournalHeader.ValidateState(State, true, State);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The accounting processing date is the only date checked here; the voucher date
                // is skipped.
                BECashFlowAdjustedJournalHeader.ValidateAccProcessDate(AccProcessDate, true, AccProcessDate);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The input user id keeps its bound of 1 here.
                BECashFlowAdjustedJournalHeader.ValidateInputAreaUserId(InputAreaUserId, true, InputAreaUserId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // OrgId is the last of the six. MgrId, Date, LineTotalCount and all approval,
                // delete, reserve and update fields are not checked by this method.
                BECashFlowAdjustedJournalHeader.ValidateOrgId(OrgId, true, OrgId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            // Same rule as in Validate: any caught message means the method returns false and
            // stores the text.
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            else { return true; }
        }
        #endregion

        #region プロパティ 変更可、チェック機構に含まれる非公開プロパティ
        // IMgrMasterLockインターフェイス参照
        #endregion

        #region プロパティ 変更可、チェック機構から除外される公開プロパティ
        // 項目XMLに基づき作成

        #endregion

        #region IGetInvalidMessageインターフェイス

        /// <summary>
        /// Validateメソッドで入力内容が不正であると判断された場合に
        /// 具体的な無効原因をユーザーに示すために用いるメッセージ
        /// </summary>
        /// <returns>具体的な無効原因</returns>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the most recent Validate or ValidateForAs run that
            // failed. Validate and ValidateForAs empty it at the start of each call.
            return m_InvalidMessage;
        }
        #endregion

        #region IMgrMasterLockインターフェイス
        /// <summary>
        /// マスターロックタイプ
        /// </summary>
        public MasterLockType MgrLockType { get; set; }
        #endregion

        #region プロパティ定義

        #region IPhysicalTable プロパティ

        // 項目XMLに基づき作成

        #endregion

        #region IReferenceMgrId プロパティ

        // 項目XMLに基づき作成

        #endregion

        #region IMasterEntity プロパティ
        // IReferenceMgrId参照
        #endregion

        #region IMgrMasterLock プロパティ

        // 項目XMLに基づき作成

        #endregion

        #region IJournalHeader プロパティ

        // 項目XMLに基づき作成

        #endregion


        /// <summary>
        /// 項目：伝票ID
        /// </summary>
        [ToStringParameter]
        public Int32 Id
        {
            // Returns the stored id with no fallback; a new instance returns 0.
            get { return m_Id; }
            // Stores any int, including 0 or a negative value, without checking; judging it is
            // left to ValidateId.
            set { m_Id = value; }
        }
        /// <summary>
        /// 項目：会計区分ID
        /// </summary>
        [ToStringParameter]
        public Int32 MgrId
        {
            // Returns the stored value as is; a new instance returns 0, which the bound-1 check in
            // ValidateMgrId receives when Validate runs.
            get { return m_MgrId; }
            set { m_MgrId = value; }
        }
        /// <summary>
        /// 項目：伝票日付
        /// </summary>
        public IntDate Date
        {
            // Returns the stored IntDate; DisplayEntity reads it through this getter.
            get { return m_Date; }
            // No emptiness check on assignment; CheckDateEmpty runs only inside ValidateDate.
            set { m_Date = value; }
        }
        /// <summary>
        /// 項目：伝票番号
        /// </summary>
        public Int32 Number
        {
            // DisplayEntity appends this value after the date in its label.
            get { return m_Number; }
            // Accepts any int; the 0 and 99999 bounds are checked only by ValidateNumber.
            set { m_Number = value; }
        }
        /// <summary>
        /// 項目：状態区分
        /// </summary>
        [ToStringParameter]
        public JournalState State
        {
            // A new instance returns the zero value of JournalState.
            get { return m_State; }
            // Any JournalState value, including one cast from an int, is stored; CheckEnum in
            // ValidateState is where it is judged.
            set { m_State = value; }
        }
        /// <summary>
        /// 項目：伝票内行数
        /// </summary>
        public Int32 LineTotalCount
        {
            // Returns 0 on a new instance until the line count is set.
            get { return m_LineTotalCount; }
            // No bound is enforced here; ValidateLineTotalCount passes bound 1.
            set { m_LineTotalCount = value; }
        }
        /// <summary>
        /// 項目：会計処理日付
        /// </summary>
        public IntDate AccProcessDate
        {
            // Also read by ValidateForAs, so this value is checked by both validation methods.
            get { return m_AccProcessDate; }
            set { m_AccProcessDate = value; }
        }
        /// <summary>
        /// 項目：入力日付時間
        /// </summary>
        public DateTime InputDateTime
        {
            // Returns DateTime.MinValue on a new instance until set.
            get { return m_InputDateTime; }
            set { m_InputDateTime = value; }
        }
        /// <summary>
        /// 項目：入力ユーザーID
        /// </summary>
        [ToStringParameter]
        public Int32 InputAreaUserId
        {
            // Read by both Validate and ValidateForAs.
            get { return m_InputAreaUserId; }
            set { m_InputAreaUserId = value; }
        }
        /// <summary>
        /// 項目：削除日付時間
        /// </summary>
        public DateTime DeleteDateTime
        {
            // Returns DateTime.MinValue on a new instance until set.
            get { return m_DeleteDateTime; }
            set { m_DeleteDateTime = value; }
        }
        /// <summary>
        /// 項目：削除ユーザーID
        /// </summary>
        [ToStringParameter]
        public Int32 DeleteAreaUserId
        {
            get { return m_DeleteAreaUserId; }
            set { m_DeleteAreaUserId = value; }
        }
        /// <summary>
        /// 項目：承認状態
        /// </summary>
        public ApprovalRank ApprovalRank
        {
            // A new instance returns the zero value of ApprovalRank.
            get { return m_ApprovalRank; }
            // Stores any ApprovalRank value; CheckEnum in ValidateApprovalRank is where it is
            // judged.
            set { m_ApprovalRank = value; }
        }
        /// <summary>
        /// 項目：承認ユーザーID①
        /// </summary>
        public Int32 ApprovalAreaUserId1
        {
            // Approver slot one; returns 0 until set.
            get { return m_ApprovalAreaUserId1; }
            // Nothing ties this slot to ApprovalDateTime1 on assignment; each is set and validated
            // on its own.
            set { m_ApprovalAreaUserId1 = value; }
        }
        /// <summary>
        /// 項目：承認ユーザーID②
        /// </summary>
        public Int32 ApprovalAreaUserId2
        {
            get { return m_ApprovalAreaUserId2; }
            set { m_ApprovalAreaUserId2 = value; }
        }
        /// <summary>
        /// 項目：承認ユーザーID③
        /// </summary>
        public Int32 ApprovalAreaUserId3
        {
            get { return m_ApprovalAreaUserId3; }
            set { m_ApprovalAreaUserId3 = value; }
        }
        /// <summary>
        /// 項目：承認ユーザーID④
        /// </summary>
        public Int32 ApprovalAreaUserId4
        {
            get { return m_ApprovalAreaUserId4; }
            set { m_ApprovalAreaUserId4 = value; }
        }
        /// <summary>
        /// 項目：承認ユーザーID⑤
        /// </summary>
        public Int32 ApprovalAreaUserId5
        {
            get { return m_ApprovalAreaUserId5; }
            set { m_ApprovalAreaUserId5 = value; }
        }
        /// <summary>
        /// 項目：承認日付時間①
        /// </summary>
        public DateTime ApprovalDateTime1
        {
            // Approval time for slot one; returns DateTime.MinValue until set.
            get { return m_ApprovalDateTime1; }
            set { m_ApprovalDateTime1 = value; }
        }
        /// <summary>
        /// 項目：承認日付時間②
        /// </summary>
        public DateTime ApprovalDateTime2
        {
            get { return m_ApprovalDateTime2; }
            set { m_ApprovalDateTime2 = value; }
        }
        /// <summary>
        /// 項目：承認日付時間③
        /// </summary>
        public DateTime ApprovalDateTime3
        {
            get { return m_ApprovalDateTime3; }
            set { m_ApprovalDateTime3 = value; }
        }
        /// <summary>
        /// 項目：承認日付時間④
        /// </summary>
        public DateTime ApprovalDateTime4
        {
            get { return m_ApprovalDateTime4; }
            set { m_ApprovalDateTime4 = value; }
        }
        /// <summary>
        /// 項目：承認日付時間⑤
        /// </summary>
        public DateTime ApprovalDateTime5
        {
            get { return m_ApprovalDateTime5; }
            set { m_ApprovalDateTime5 = value; }
        }
        /// <summary>
        /// 項目：修正前伝票ID
        /// </summary>
        [ToStringParameter]
        public Int32 OldId
        {
            // Returns 0 on a new instance until set.
            get { return m_OldId; }
            set { m_OldId = value; }
        }
        /// <summary>
        /// 項目：初代伝票ID
        /// </summary>
        [ToStringParameter]
        public Int32 OrgId
        {
            // Read by both Validate and ValidateForAs.
            get { return m_OrgId; }
            set { m_OrgId = value; }
        }
        /// <summary>
        /// 項目：予備１
        /// </summary>
        public Int32 Reserve1
        {
            // Returns 0 on a new instance; the bound-0 check runs only in Validate.
            get { return m_Reserve1; }
            set { m_Reserve1 = value; }
        }
        /// <summary>
        /// 項目：予備２
        /// </summary>
        public Int32 Reserve2
        {
            get { return m_Reserve2; }
            set { m_Reserve2 = value; }
        }
        /// <summary>
        /// 項目：予備３
        /// </summary>
        public Int32 Reserve3
        {
            get { return m_Reserve3; }
            set { m_Reserve3 = value; }
        }
        /// <summary>
        /// 項目：予備金額１
        /// </summary>
        public decimal ReserveMoney1
        {
            // Returns 0m on a new instance; no rounding or scaling is applied on get or set.
            get { return m_ReserveMoney1; }
            set { m_ReserveMoney1 = value; }
        }
        /// <summary>
        /// 項目：予備金額１
        /// </summary>
        public decimal ReserveMoney2
        {
            get { return m_ReserveMoney2; }
            set { m_ReserveMoney2 = value; }
        }
        /// <summary>
        /// 項目：予備金額１
        /// </summary>
        public decimal ReserveMoney3
        {
            get { return m_ReserveMoney3; }
            set { m_ReserveMoney3 = value; }
        }
        /// <summary>
        /// 項目：予備文字列１
        /// </summary>
        public string ReserveString1
        {
            // Never null: the field starts as string.Empty and the setter below replaces null.
            get { return m_ReserveString1; }
            // Null becomes string.Empty and TrimEnd cuts trailing whitespace; for example "memo  "
            // is stored as "memo" and null as "". Leading whitespace is kept.
            set { m_ReserveString1 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// 項目：予備文字列２
        /// </summary>
        public string ReserveString2
        {
            // Never null, for the same reason as ReserveString1.
            get { return m_ReserveString2; }
            // Same normalization as ReserveString1: null becomes empty and trailing whitespace is
            // trimmed before storing.
            set { m_ReserveString2 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// 項目：予備文字列３
        /// </summary>
        public string ReserveString3
        {
            // Never null, for the same reason as ReserveString1.
            get { return m_ReserveString3; }
            // Same normalization as the other spare strings, so the length limit of 256 applies to
            // the trimmed text when it is set through here.
            set { m_ReserveString3 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// 項目：更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            // Returns DateTime.MinValue on a new instance until set.
            get { return m_UpdateTime; }
            // Stored as given; nothing here compares it with InputDateTime.
            set { m_UpdateTime = value; }
        }

        #endregion

        #region 独自メソッド

        /// <summary>
        /// 自身の内容を指定のオブジェクトにコピーします。
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BECashFlowAdjustedJournalHeader obj)
        {
            // Hands the whole copy to the base CopyTo; this overload only narrows the target type
            // and adds no copying of its own for the fields declared here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のコピーを作成します。
        /// </summary>
        /// <returns>自身のコピー</returns>
        public BECashFlowAdjustedJournalHeader Clone()
        {
            // The base Clone result is cast back to this type; the cast throws
            // InvalidCastException if the base returns an object of another type.
            return (BECashFlowAdjustedJournalHeader)base.Clone();
        }
        #endregion

        #region IDisplayEntityインターフェイス
        /// <summary>
        /// エンティティの表示名
        /// </summary>
        public string DisplayEntity
        {
            // A new string is built on each read; nothing is cached, so the label always shows the
            // current Date and Number.
            get
            {
                // Builds a label in the form "キャッシュ・フロー調整仕訳ヘッダー [date number]"; with Number 15,
                // the text ends in " 15]".
                StringBuilder sb = new StringBuilder();
                // This literal has the same text as MasterName but is written out separately, so
                // editing MasterName does not change the label.
                sb.Append("キャッシュ・フロー調整仕訳ヘッダー [");
                // The IntDate is cast to int before appending, so the label shows the date in its
                // int form through int formatting rather than through IntDate's own ToString.
                sb.Append((int)Date);
                // A single space separates the date from the voucher number.
                sb.Append(" ");
                // The number is appended with no padding, so 7 shows as "7".
                sb.Append(Number);
                sb.Append("]");

                return sb.ToString();
            }
        }
        #endregion

      
        #region コンストラクタ
		/// <summary>
		/// The constructor does nothing, so a new header has zero ids and counts, DateTime.MinValue
		/// times, the zero value of each enum and empty spare strings. Running Validate on a fresh
		/// instance checks those defaults.
		/// </summary>
		public BECashFlowAdjustedJournalHeader()
        {
        }
		#endregion

	}

}
