/*
 * Holds one journal header record as a serializable business entity: most columns have a private
 * field, a property over it and a public caption constant that the checks use to name the item in
 * messages. Static Validate methods each check one value by passing a delegate of EntityValidator
 * calls to ValidateItemHelper, so callers can check single inputs without an instance. The
 * instance methods Validate and ValidateForAs run a fixed set of those checks against the current
 * property values, gather every failure message and store the text in m_InvalidMessage, which
 * GetInvalidMessage returns. The call order is therefore: set the properties, call one of the two
 * validation methods, then read GetInvalidMessage. The message reflects only the most recent of
 * those two calls, and the string setters normalise input before the length checks see it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
namespace TORMETO.Acc.BusinessEntity
{
    #region 仕訳ヘッダー BEJournalHeader
    /// <summary>
    /// 仕訳ヘッダー
    /// </summary>
    [Serializable]
    public class BEJournalHeader : BusinessEntityBase, IReferenceMgrId, IMgrMasterLock, IJournalHeader
    {
        #region プロパティ編
        /// <summary>
        /// 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "JournalHeader";
     
        /// <summary>
        /// マスター名
        /// </summary>
        public const string MasterName = "仕訳ヘッダー";

        /// <summary>
        /// IDの項目名
        /// </summary>
        public const string IdCaption = "伝票ID";
        /// <summary>
        /// IDの実態項目(int)
        /// </summary>
        private int m_Id;
        
        /// <summary>
        /// MgrIdの項目名
        /// </summary>
        public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);
        /// <summary>
        /// MgrIdの実態項目(int)
        /// </summary>
        private int m_MgrId;

        /// <summary>
        /// 伝票日付の項目名
        /// </summary>
        public const string DateCaption = "伝票日付";
        /// <summary>
        /// 伝票日付の実態項目(IntDate)
        /// </summary>
        private IntDate m_Date;

        /// <summary>
        /// 伝票番号の項目名
        /// </summary>
        public const string NumberCaption = "伝票番号";
        /// <summary>
        /// 伝票番号の実態項目(int)
        /// </summary>
        private int m_Number;

        /// <summary>
        /// 仕訳区分の項目名
        /// </summary>
        public const string JournalClassCaption = "仕訳区分";
        /// <summary>
        /// 仕訳区分の実態項目(JournalClass)
        /// </summary>
        private JournalClass m_JournalClass;

        /// <summary>
        /// 日付・仕訳区分の項目名
        /// </summary>
        public const string DateClassCaption = "日付・仕訳区分";
        /// <summary>
        /// 日付・仕訳区分の実態項目(int)
        /// </summary>
        private int m_DateClass;

        /// <summary>
        /// 状態区分の項目名
        /// </summary>
        public const string StateCaption = "状態区分";
        /// <summary>
        /// 状態区分の実態項目(JournalState)
        /// </summary>
        private JournalState m_State;

        /// <summary>
        /// 伝票内行数の項目名
        /// </summary>
        public const string LineTotalCountCaption = "伝票内行数";
        /// <summary>
        /// 伝票内行数の実態項目(int)
        /// </summary>
        private int m_LineTotalCount;

        /// <summary>
        /// 会計処理日付の項目名
        /// </summary>
        public const string AccProcessDateCaption = "会計処理日付";
        /// <summary>
        /// 会計処理日付の実態項目(IntDate)
        /// </summary>
        private IntDate m_AccProcessDate;

        /// <summary>
        /// 入力日付時間の項目名
        /// </summary>
        public const string InputDateTimeCaption = "入力日付時間";
        /// <summary>
        /// 入力日付時間の実態項目(DateTime)
        /// </summary>
        private DateTime m_InputDateTime;

        /// <summary>
        /// 入力ユーザーIDの項目名
        /// </summary>
        public const string InputAreaUserIdCaption = "入力ユーザーID";
        /// <summary>
        /// 入力ユーザーIDの実態項目(int)
        /// </summary>
        private int m_InputAreaUserId;

        /// <summary>
        /// 入力事業区分IDの項目名
        /// </summary>
        public const string InputUserMgrIdCaption = "入力事業区分ID";
        /// <summary>
        /// 入力事業区分IDの実態項目(int)
        /// </summary>
        private int m_InputUserMgrId;

        /// <summary>
        /// 入力拠点IDの項目名
        /// </summary>
        public const string InputUserBuGroupIdCaption = "入力拠点ID";
        /// <summary>
        /// 入力拠点IDの実態項目(int)
        /// </summary>
        private int m_InputUserBuGroupId;

        /// <summary>
        /// 削除日付時間の項目名
        /// </summary>
        public const string DeleteDateTimeCaption = "削除日付時間";
        /// <summary>
        /// 削除日付時間の実態項目(DateTime)
        /// </summary>
        private DateTime m_DeleteDateTime;

        /// <summary>
        /// 削除ユーザーIDの項目名
        /// </summary>
        public const string DeleteAreaUserIdCaption = "削除ユーザーID";
        /// <summary>
        /// 削除ユーザーIDの実態項目(int)
        /// </summary>
        private int m_DeleteAreaUserId;

        /// <summary>
        /// 入力プログラム区分の項目名
        /// </summary>
        public const string InputProgramClassCaption = "入力プログラム区分";
        /// <summary>
        /// 入力プログラム区分の実態項目(InputProgramClass)
        /// </summary>
        private InputProgramClass m_InputProgramClass;

        /// <summary>
        /// 仕訳配賦IDの項目名
        /// </summary>
        public const string JournalAllocationIdCaption = "仕訳配賦ID";
        /// <summary>
        /// 仕訳配賦IDの実態項目(int)
        /// </summary>
        private int m_JournalAllocationId;

        /// <summary>
        /// 仕訳受入区分の項目名
        /// </summary>
        public const string InputModeCaption = "仕訳受入区分";
        /// <summary>
        /// 仕訳受入区分の実態項目(JournalInputMode)
        /// </summary>
        private JournalInputMode m_InputMode;

        /// <summary>
        /// 入力補助区分の項目名
        /// </summary>
        public const string AuxiliaryInputModeCaption = "入力補助区分";
        /// <summary>
        /// 入力補助区分の実態項目(AuxiliaryInputMode)
        /// </summary>
        private AuxiliaryInputMode m_AuxiliaryInputMode;

        /// <summary>
        /// 入力モジュール名の項目名
        /// </summary>
        public const string InputModuleNameCaption = "入力モジュール名";
        /// <summary>
        /// 入力モジュール名の文字列長
        /// </summary>
        public const int InputModuleNameLength = 64;
        /// <summary>
        /// 入力モジュール名の実態項目(string)
        /// </summary>
        private string m_InputModuleName = string.Empty;

        /// <summary>
        /// 承認状態の項目名
        /// </summary>
        public const string ApprovalRankCaption = "承認状態";
        /// <summary>
        /// 承認状態の実態項目(ApprovalRank)
        /// </summary>
        private ApprovalRank m_ApprovalRank;

        /// <summary>
        /// 承認ユーザーID①の項目名
        /// </summary>
        public const string ApprovalAreaUserId1Caption = "承認ユーザーID①";
        /// <summary>
        /// 承認ユーザーID①の実態項目(int)
        /// </summary>
        private int m_ApprovalAreaUserId1;

        /// <summary>
        /// 承認ユーザーID②の項目名
        /// </summary>
        public const string ApprovalAreaUserId2Caption = "承認ユーザーID②";
        /// <summary>
        /// 承認ユーザーID②の実態項目(int)
        /// </summary>
        private int m_ApprovalAreaUserId2;

        /// <summary>
        /// 承認ユーザーID③の項目名
        /// </summary>
        public const string ApprovalAreaUserId3Caption = "承認ユーザーID③";
        /// <summary>
        /// 承認ユーザーID③の実態項目(int)
        /// </summary>
        private int m_ApprovalAreaUserId3;

        /// <summary>
        /// 承認ユーザーID④の項目名
        /// </summary>
        public const string ApprovalAreaUserId4Caption = "承認ユーザーID④";
        /// <summary>
        /// 承認ユーザーID④の実態項目(int)
        /// </summary>
        private int m_ApprovalAreaUserId4;

        /// <summary>
        /// 承認ユーザーID⑤の項目名
        /// </summary>
        public const string ApprovalAreaUserId5Caption = "承認ユーザーID⑤";
        /// <summary>
        /// 承認ユーザーID⑤の実態項目(int)
        /// </summary>
        private int m_ApprovalAreaUserId5;

        /// <summary>
        /// 承認日付時間①の項目名
        /// </summary>
        public const string ApprovalDateTime1Caption = "承認日付時間①";
        /// <summary>
        /// 承認日付時間①の実態項目(DateTime)
        /// </summary>
        private DateTime m_ApprovalDateTime1;

        /// <summary>
        /// 承認日付時間②の項目名
        /// </summary>
        public const string ApprovalDateTime2Caption = "承認日付時間②";
        /// <summary>
        /// 承認日付時間②の実態項目(DateTime)
        /// </summary>
        private DateTime m_ApprovalDateTime2;

        /// <summary>
        /// 承認日付時間③の項目名
        /// </summary>
        public const string ApprovalDateTime3Caption = "承認日付時間③";
        /// <summary>
        /// 承認日付時間③の実態項目(DateTime)
        /// </summary>
        private DateTime m_ApprovalDateTime3;

        /// <summary>
        /// 承認日付時間④の項目名
        /// </summary>
        public const string ApprovalDateTime4Caption = "承認日付時間④";
        /// <summary>
        /// 承認日付時間④の実態項目(DateTime)
        /// </summary>
        private DateTime m_ApprovalDateTime4;

        /// <summary>
        /// 承認日付時間⑤の項目名
        /// </summary>
        public const string ApprovalDateTime5Caption = "承認日付時間⑤";
        /// <summary>
        /// 承認日付時間⑤の実態項目(DateTime)
        /// </summary>
        private DateTime m_ApprovalDateTime5;

        /// <summary>
        /// 修正前伝票IDの項目名
        /// </summary>
        public const string OldIdCaption = "修正前伝票ID";
        /// <summary>
        /// 修正前伝票IDの実態項目(int)
        /// </summary>
        private int m_OldId;

        /// <summary>
        /// 初代伝票IDの項目名
        /// </summary>
        public const string OrgIdCaption = "初代伝票ID";
        /// <summary>
        /// 初代伝票IDの実態項目(int)
        /// </summary>
        private int m_OrgId;

        /// <summary>
        /// 予備１の項目名
        /// </summary>
        public const string Reserve1Caption = "予備１";
        /// <summary>
        /// 予備１の実態項目(int)
        /// </summary>
        private int m_Reserve1;

        /// <summary>
        /// 予備２の項目名
        /// </summary>
        public const string Reserve2Caption = "予備２";
        /// <summary>
        /// 予備２の実態項目(int)
        /// </summary>
        private int m_Reserve2;

        /// <summary>
        /// 予備３の項目名
        /// </summary>
        public const string Reserve3Caption = "予備３";
        /// <summary>
        /// 予備３の実態項目(int)
        /// </summary>
        private int m_Reserve3;

        /// <summary>
        /// 予備金額１の項目名
        /// </summary>
        public const string ReserveMoney1Caption = "予備金額１";
        /// <summary>
        /// 予備金額１の実態項目(decimal)
        /// </summary>
        private decimal m_ReserveMoney1;

        /// <summary>
        /// 予備金額２の項目名
        /// </summary>
        public const string ReserveMoney2Caption = "予備金額２";
        /// <summary>
        /// 予備金額２の実態項目(decimal)
        /// </summary>
        private decimal m_ReserveMoney2;

        /// <summary>
        /// 予備金額３の項目名
        /// </summary>
        public const string ReserveMoney3Caption = "予備金額３";
        /// <summary>
        /// 予備金額３の実態項目(decimal)
        /// </summary>
        private decimal m_ReserveMoney3;

        /// <summary>
        /// 予備文字列１の項目名
        /// </summary>
        public const string ReserveString1Caption = "予備文字列１";
        /// <summary>
        /// 予備文字列１の文字列長
        /// </summary>
        public const int ReserveString1Length = 64;
        /// <summary>
        /// 予備文字列１の実態項目(string)
        /// </summary>
        private string m_ReserveString1 = string.Empty;

        /// <summary>
        /// 予備文字列２の項目名
        /// </summary>
        public const string ReserveString2Caption = "予備文字列２";
        /// <summary>
        /// 予備文字列２の文字列長
        /// </summary>
        public const int ReserveString2Length = 128;
        /// <summary>
        /// 予備文字列２の実態項目(string)
        /// </summary>
        private string m_ReserveString2 = string.Empty;

        /// <summary>
        /// 予備文字列３の項目名
        /// </summary>
        public const string ReserveString3Caption = "予備文字列３";
        /// <summary>
        /// 予備文字列３の文字列長
        /// </summary>
        public const int ReserveString3Length = 256;
        /// <summary>
        /// 予備文字列３の実態項目(string)
        /// </summary>
        private string m_ReserveString3 = string.Empty;

        /// <summary>
        /// 更新日付時間の項目名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// 更新日付時間の実態項目(DateTime)
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// Validateで作成したメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion
        #region IDの入力チェック
        /// <summary>
        /// ＩＤをチェックする。
        /// </summary>
        /// <param name="id"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateId(int id, bool throwOnError, object tag = null)
        {
            // Every static check has this shape: the EntityValidator calls are wrapped in a lambda
            // and passed to ValidateItemHelper together with throwOnError, and the bool it returns
            // is passed straight back. Validate and ValidateForAs discard that bool, so within
            // them only a thrown TormetoBEException counts as a failure. Id uses a bound argument
            // of 0, while MgrId, InputAreaUserId and LineTotalCount use 1. Keep each bound as
            // written unless the exact meaning of CheckGreater at the boundary has been confirmed.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(id, 0, IdCaption, tag));
        }
        #endregion
        #region MgrIdの入力チェック
        /// <summary>
        /// ＭｇｒＩＤをチェックする。
        /// </summary>
        /// <param name="mgrId"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag = null)
        {
            // MgrIdCaption is a static readonly string rather than a const because it is built at
            // type initialisation from TermTool.会計区分 followed by "ID", so this message names the
            // item with that term. The bound argument here is 1, not the 0 used for Id.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag));
        }
        #endregion
        #region 伝票日付の入力チェック
        /// <summary>
        /// 伝票日付をチェックする。
        /// </summary>
        /// <param name="date"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateDate(IntDate date, bool throwOnError, object tag = null)
        {
            // Only emptiness is checked, through CheckDateEmpty with its flag argument set to
            // false. ValidateAccProcessDate passes the same flag, so the two dates are treated
            // alike. No range check and no ordering between Date and AccProcessDate exists
            // anywhere in this class.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckDateEmpty(date, false, DateCaption, tag));
        }
        #endregion
        #region 伝票番号の入力チェック
        /// <summary>
        /// 伝票番号をチェックする。
        /// </summary>
        /// <param name="number"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateNumber(int number, bool throwOnError, object tag = null)
        {
            // Both bounds share one delegate, so ValidateItemHelper treats them as a single item
            // and returns one result. If CheckGreater throws, CheckLessThan is not reached, so at
            // most one of the two messages appears for one call. The upper bound argument 99999 is
            // passed as written; whether 99999 itself passes depends on CheckLessThan.
            return ValidateItemHelper(throwOnError, () => { EntityValidator.CheckGreater(number, 0, NumberCaption, tag);
                                      EntityValidator.CheckLessThan(number, 99999, NumberCaption, tag); });
        }
        #endregion
        #region 仕訳区分の入力チェック
        /// <summary>
        /// 仕訳区分をチェックする。
        /// </summary>
        /// <param name="journalClass"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateJournalClass(JournalClass journalClass, bool throwOnError, object tag = null)
        {
            // CheckEnum receives the value together with typeof(JournalClass). A C# enum variable
            // can hold any value of its underlying type, for example one cast from an int read
            // from storage, so an undefined value can reach this check even though the parameter
            // is typed as the enum.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckEnum(journalClass, typeof(JournalClass), JournalClassCaption, tag));
        }
        #endregion
        #region 日付・仕訳区分の入力チェック
        /// <summary>
        /// 日付・仕訳区分をチェックする。
        /// </summary>
        /// <param name="dateClass"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateDateClass(int dateClass, bool throwOnError, object tag)
        {
            // The int is turned into its decimal text with ToString, and the length of that text
            // is compared with 10, so this is a digit count and not a range check. For example,
            // 1234567890 gives ten characters and matches, while 123456789 gives nine. A negative
            // value counts its minus sign, so -123456789 also has ten characters. Because int tops
            // out at 2147483647, every positive ten-digit value lies between 1000000000 and that
            // maximum. Unlike ValidateId, tag has no default here, so callers must pass it.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckEqualLength(dateClass.ToString(), 10, false, DateClassCaption, tag));
        }
        #endregion
        #region 状態区分の入力チェック
        /// <summary>
        /// 状態区分をチェックする。
        /// </summary>
        /// <param name="state"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateState(JournalState state, bool throwOnError, object tag)
        {
            // This is the same enum membership check as for the journal class, applied to
            // JournalState. As with several checks below, tag has no default value and must be
            // supplied.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckEnum(state, typeof(JournalState), StateCaption, tag));
        }
        #endregion
        #region 伝票内行数の入力チェック
        /// <summary>
        /// 伝票内行数をチェックする。
        /// </summary>
        /// <param name="lineTotalCount"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateLineTotalCount(int lineTotalCount, bool throwOnError, object tag)
        {
            // The line count is checked with bound argument 1, the same as MgrId and
            // InputAreaUserId. A header whose LineTotalCount was never set keeps the int default
            // of 0 and is measured against that bound.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(lineTotalCount, 1, LineTotalCountCaption, tag));
        }
        #endregion
        #region 会計処理日付の入力チェック
        /// <summary>
        /// 会計処理日付をチェックする。
        /// </summary>
        /// <param name="accProcessDate"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateAccProcessDate(IntDate accProcessDate, bool throwOnError, object tag)
        {
            // AccProcessDate gets the same emptiness check and the same false flag as Date. A
            // field that was never assigned keeps the default value of IntDate.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckDateEmpty(accProcessDate, false, AccProcessDateCaption, tag));
        }
        #endregion
        #region 入力ユーザーIDの入力チェック
        /// <summary>
        /// 入力ユーザーIDをチェックする。
        /// </summary>
        /// <param name="inputAreaUserId"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateInputAreaUserId(int inputAreaUserId, bool throwOnError, object tag = null)
        {
            // InputAreaUserId is checked with bound argument 1, while InputUserMgrId and
            // InputUserBuGroupId just below use 0, so the three input identifiers are not held to
            // one rule.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(inputAreaUserId, 1, InputAreaUserIdCaption, tag));
        }
        #endregion
        #region 入力事業区分IDの入力チェック
        /// <summary>
        /// 入力事業区分IDをチェックする。
        /// </summary>
        /// <param name="inputUserMgrId"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateInputUserMgrId(int inputUserMgrId, bool throwOnError, object tag)
        {
            // Bound argument 0 is shared by InputUserMgrId, InputUserBuGroupId, DeleteAreaUserId,
            // JournalAllocationId, OldId, OrgId and the five approval user IDs.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(inputUserMgrId, 0, InputUserMgrIdCaption, tag));
        }
        #endregion
        #region 入力拠点IDの入力チェック
        /// <summary>
        /// 入力拠点IDをチェックする。
        /// </summary>
        /// <param name="inputUserBuGroupId"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateInputUserBuGroupId(int inputUserBuGroupId, bool throwOnError, object tag)
        {
            // This uses the same rule as InputUserMgrId, and both Validate and ValidateForAs call
            // it.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(inputUserBuGroupId, 0, InputUserBuGroupIdCaption, tag));
        }
        #endregion
        #region 削除ユーザーIDの入力チェック
        /// <summary>
        /// 削除ユーザーIDをチェックする。
        /// </summary>
        /// <param name="deleteAreaUserId"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateDeleteAreaUserId(int deleteAreaUserId, bool throwOnError, object tag)
        {
            // Both Validate and ValidateForAs check DeleteAreaUserId, whereas DeleteDateTime has
            // no check at all, so nothing in this class ties the two together.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(deleteAreaUserId, 0, DeleteAreaUserIdCaption, tag));
        }
        #endregion
        #region 入力プログラム区分の入力チェック
        /// <summary>
        /// 入力プログラム区分をチェックする。
        /// </summary>
        /// <param name="inputProgramClass"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateInputProgramClass(InputProgramClass inputProgramClass, bool throwOnError, object tag = null)
        {
            // InputProgramClass gets an enum membership check here. ValidateForAs does not call
            // this method.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckEnum(inputProgramClass, typeof(InputProgramClass), InputProgramClassCaption, tag));
        }
        #endregion
        #region 仕訳配賦IDの入力チェック
        /// <summary>
        /// 仕訳配賦IDをチェックする。
        /// </summary>
        /// <param name="journalAllocationId"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateJournalAllocationId(int journalAllocationId, bool throwOnError, object tag = null)
        {
            // Validate checks JournalAllocationId but ValidateForAs does not, so a header can pass
            // ValidateForAs with a value that this method rejects.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(journalAllocationId, 0, JournalAllocationIdCaption, tag));
        }
        #endregion
        #region 仕訳受入区分の入力チェック
        /// <summary>
        /// 仕訳受入区分をチェックする。
        /// </summary>
        /// <param name="inputMode"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateInputMode(JournalInputMode inputMode, bool throwOnError, object tag)
        {
            // JournalInputMode is checked for enum membership only. No rule here links it to
            // InputProgramClass or AuxiliaryInputMode.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckEnum(inputMode, typeof(JournalInputMode), InputModeCaption, tag));
        }
        #endregion
        #region 入力補助区分の入力チェック
        /// <summary>
        /// 入力補助区分をチェックする。
        /// </summary>
        /// <param name="auxiliaryInputMode"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateAuxiliaryInputMode(AuxiliaryInputMode auxiliaryInputMode, bool throwOnError, object tag = null)
        {
            // This is an enum membership check like the three above. It is the last enum check
            // that Validate runs before the module name.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckEnum(auxiliaryInputMode, typeof(AuxiliaryInputMode), AuxiliaryInputModeCaption, tag));
        }
        #endregion
        #region 入力モジュール名の入力チェック
        /// <summary>
        /// 入力モジュール名をチェックする。
        /// </summary>
        /// <param name="inputModuleName"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateInputModuleName(string inputModuleName, bool throwOnError, object tag)
        {
            // CheckNull runs before CheckLength inside one delegate, so if the null check throws,
            // the length check is never reached for a null string. Values that pass through the
            // InputModuleName setter are never null, because null becomes an empty string there,
            // so the null branch matters mainly to callers that pass raw strings. The limit is
            // InputModuleNameLength, 64 characters.
            return ValidateItemHelper(throwOnError, () => { EntityValidator.CheckNull(inputModuleName, InputModuleNameCaption, tag);
                                      EntityValidator.CheckLength(inputModuleName, InputModuleNameLength, InputModuleNameCaption, tag); });
        }
        #endregion
        #region 承認状態の入力チェック
        /// <summary>
        /// 承認状態をチェックする。
        /// </summary>
        /// <param name="approvalRank"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateApprovalRank(ApprovalRank approvalRank, bool throwOnError, object tag)
        {
            // ApprovalRank is validated as an enum value only. The five approval user IDs and the
            // five approval times are not compared with it.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckEnum(approvalRank, typeof(ApprovalRank), ApprovalRankCaption, tag));
        }
        #endregion
        #region 承認ユーザーID①の入力チェック
        /// <summary>
        /// 承認ユーザーID①をチェックする。
        /// </summary>
        /// <param name="approvalAreaUserId1"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateApprovalAreaUserId1(int approvalAreaUserId1, bool throwOnError, object tag)
        {
            // Each of the five approval user IDs has its own method, caption and bound argument 0,
            // so a change to the rule has to be made in all five. The matching ApprovalDateTime
            // fields have no check.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(approvalAreaUserId1, 0, ApprovalAreaUserId1Caption, tag));
        }
        #endregion
        #region 承認ユーザーID②の入力チェック
        /// <summary>
        /// 承認ユーザーID②をチェックする。
        /// </summary>
        /// <param name="approvalAreaUserId2"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateApprovalAreaUserId2(int approvalAreaUserId2, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(approvalAreaUserId2, 0, ApprovalAreaUserId2Caption, tag));
        }
        #endregion
        #region 承認ユーザーID③の入力チェック
        /// <summary>
        /// 承認ユーザーID③をチェックする。
        /// </summary>
        /// <param name="approvalAreaUserId3"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateApprovalAreaUserId3(int approvalAreaUserId3, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(approvalAreaUserId3, 0, ApprovalAreaUserId3Caption, tag));
        }
        #endregion
        #region 承認ユーザーID④の入力チェック
        /// <summary>
        /// 承認ユーザーID④をチェックする。
        /// </summary>
        /// <param name="approvalAreaUserId4"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateApprovalAreaUserId4(int approvalAreaUserId4, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(approvalAreaUserId4, 0, ApprovalAreaUserId4Caption, tag));
        }
        #endregion
        #region 承認ユーザーID⑤の入力チェック
        /// <summary>
        /// 承認ユーザーID⑤をチェックする。
        /// </summary>
        /// <param name="approvalAreaUserId5"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateApprovalAreaUserId5(int approvalAreaUserId5, bool throwOnError, object tag)
        {
            // This is the last of the five approval ID checks. Validate calls them in order 1 to
            // 5, so their messages appear in that order.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(approvalAreaUserId5, 0, ApprovalAreaUserId5Caption, tag));
        }
        #endregion
        #region 修正前伝票IDの入力チェック
        /// <summary>
        /// 修正前伝票IDをチェックする。
        /// </summary>
        /// <param name="oldId"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateOldId(int oldId, bool throwOnError, object tag)
        {
            // Only Validate checks OldId; ValidateForAs checks OrgId and skips this one.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(oldId, 0, OldIdCaption, tag));
        }
        #endregion
        #region 初代伝票IDの入力チェック
        /// <summary>
        /// 初代伝票IDをチェックする。
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateOrgId(int orgId, bool throwOnError, object tag)
        {
            // OrgId uses bound argument 0. Of the two related IDs, it is the only one that
            // ValidateForAs checks.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(orgId, 0, OrgIdCaption, tag));
        }
        #endregion
        #region 予備文字列１の入力チェック
        /// <summary>
        /// 予備文字列１をチェックする。
        /// </summary>
        /// <param name="reserveString1"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateReserveString1(string reserveString1, bool throwOnError, object tag)
        {
            // This uses the same null-then-length pattern as InputModuleName, with
            // ReserveString1Length of 64. The three ReserveString checks differ only in their
            // limits: 64, 128 and 256.
            return ValidateItemHelper(throwOnError, () => { EntityValidator.CheckNull(reserveString1, ReserveString1Caption, tag);
                                      EntityValidator.CheckLength(reserveString1, ReserveString1Length, ReserveString1Caption, tag); });
        }
        #endregion
        #region 予備文字列２の入力チェック
        /// <summary>
        /// 予備文字列２をチェックする。
        /// </summary>
        /// <param name="reserveString2"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateReserveString2(string reserveString2, bool throwOnError, object tag)
        {
            // The limit is ReserveString2Length, 128 characters. The property setter has already
            // removed trailing white space, so the trimmed text is what gets measured.
            return ValidateItemHelper(throwOnError, () => { EntityValidator.CheckNull(reserveString2, ReserveString2Caption, tag);
                                      EntityValidator.CheckLength(reserveString2, ReserveString2Length, ReserveString2Caption, tag); });
        }
        #endregion
        #region 予備文字列３の入力チェック
        /// <summary>
        /// 予備文字列３をチェックする。
        /// </summary>
        /// <param name="reserveString3"></param>
        /// <param name="throwOnError">エラー時Exceptionをスローするか</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateReserveString3(string reserveString3, bool throwOnError, object tag)
        {
            // The limit is ReserveString3Length, 256, the widest of the three ReserveString
            // fields.
            return ValidateItemHelper(throwOnError, () => { EntityValidator.CheckNull(reserveString3, ReserveString3Caption, tag);
                                      EntityValidator.CheckLength(reserveString3, ReserveString3Length, ReserveString3Caption, tag); });
        }
        #endregion
        #region Validate
        /// <summary>
        /// メンバの整合性をチェックする
        /// </summary>
        /// <returns>整合性チェック　True:正常</returns>
        public bool Validate()
        {
            // A local builder collects the messages, so nothing is written to m_InvalidMessage
            // until every check has run.
            StringBuilder sbInvalidMsg = new StringBuilder();
            // Clearing first means a successful run leaves no message from an earlier failure,
            // because the true path never assigns m_InvalidMessage again.
            this.m_InvalidMessage = string.Empty;

            // Each check sits in its own try block, so one failure does not skip the rest. Merging
            // the blocks would stop collection at the first error and hide later problems.
            try
            {
                // Every check is called with throwOnError set to true so that a failure arrives as
                // a TormetoBEException whose Message can be collected. The field value itself is
                // passed as the tag. Only TormetoBEException is caught; any other exception
                // leaves Validate.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException e)
            {
                // AppendLine adds a line break after each message, so the stored text has one
                // message per line in the order the checks run.
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // MgrId is checked with its computed caption. Validate checks it, but
                // ValidateForAs does not.
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // Date is checked third, after the two IDs, which follows the field order of the
                // class.
                ValidateDate(this.Date, true, this.Date);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // Number failures come from either of its two bounds, but never both in one run.
                ValidateNumber(this.Number, true, this.Number);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // An undefined JournalClass value, for example one cast from an int, is reported
                // here.
                ValidateJournalClass(this.JournalClass, true, this.JournalClass);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // DateClass must have a ten-character decimal form; see ValidateDateClass for the
                // worked examples.
                ValidateDateClass(this.DateClass, true, this.DateClass);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // State gets the same enum membership check as JournalClass.
                ValidateState(this.State, true, this.State);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // A LineTotalCount still at the default 0 is compared with bound argument 1 here.
                ValidateLineTotalCount(this.LineTotalCount, true, this.LineTotalCount);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // AccProcessDate is checked only for emptiness, in the same way as Date above.
                ValidateAccProcessDate(this.AccProcessDate, true, this.AccProcessDate);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // This is the only input identifier checked with bound argument 1.
                ValidateInputAreaUserId(this.InputAreaUserId, true, this.InputAreaUserId);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // InputUserMgrId and InputUserBuGroupId follow with bound argument 0.
                ValidateInputUserMgrId(this.InputUserMgrId, true, this.InputUserMgrId);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                ValidateInputUserBuGroupId(this.InputUserBuGroupId, true, this.InputUserBuGroupId);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // DeleteAreaUserId is checked even though DeleteDateTime is not.
                ValidateDeleteAreaUserId(this.DeleteAreaUserId, true, this.DeleteAreaUserId);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // The four enum-typed modes and classes from here down are checked for membership
                // only.
                ValidateInputProgramClass(this.InputProgramClass, true, this.InputProgramClass);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // JournalAllocationId is checked only in Validate, not in ValidateForAs.
                ValidateJournalAllocationId(this.JournalAllocationId, true, this.JournalAllocationId);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                ValidateInputMode(this.InputMode, true, this.InputMode);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                ValidateAuxiliaryInputMode(this.AuxiliaryInputMode, true, this.AuxiliaryInputMode);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // A value set through the property or left at the field initialiser is already
                // trimmed and non-null, so this call mainly enforces the 64-character limit.
                ValidateInputModuleName(this.InputModuleName, true, this.InputModuleName);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // ApprovalRank comes before the approval user IDs, and its message appears first
                // among the approval messages.
                ValidateApprovalRank(this.ApprovalRank, true, this.ApprovalRank);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // The five approval ID checks below run in order 1 to 5 and use the same bound.
                ValidateApprovalAreaUserId1(this.ApprovalAreaUserId1, true, this.ApprovalAreaUserId1);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                ValidateApprovalAreaUserId2(this.ApprovalAreaUserId2, true, this.ApprovalAreaUserId2);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                ValidateApprovalAreaUserId3(this.ApprovalAreaUserId3, true, this.ApprovalAreaUserId3);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                ValidateApprovalAreaUserId4(this.ApprovalAreaUserId4, true, this.ApprovalAreaUserId4);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                ValidateApprovalAreaUserId5(this.ApprovalAreaUserId5, true, this.ApprovalAreaUserId5);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // OldId and OrgId are checked next to each other. Here only OrgId is shared with
                // ValidateForAs.
                ValidateOldId(this.OldId, true, this.OldId);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                ValidateOrgId(this.OrgId, true, this.OrgId);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // The three ReserveString fields are checked last, in order 1 to 3. The Reserve
                // ints and ReserveMoney decimals have no checks.
                ValidateReserveString1(this.ReserveString1, true, this.ReserveString1);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                ValidateReserveString2(this.ReserveString2, true, this.ReserveString2);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                ValidateReserveString3(this.ReserveString3, true, this.ReserveString3);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }

            // Any failure makes the builder non-empty, because AppendLine adds a line break even
            // when an exception message is empty. The length test therefore counts a failure
            // correctly in that case too.
            if (0 < sbInvalidMsg.Length)
            {
                // The stored text keeps the trailing line break of the last message.
                this.m_InvalidMessage = sbInvalidMsg.ToString();
                // False means at least one check failed; GetInvalidMessage holds the details.
                return false;
            }

            // On success, m_InvalidMessage is still empty from the reset above.
            return true;
        }

        /// <summary>
        /// 仕訳情報を 公益会計から管理会計へ入力 の条件をクリアしているかをチェックする
        /// </summary>
        /// <returns>True:正常 False:エラー</returns>
        public bool ValidateForAs()
        {
            // ValidateForAs checks only the fields listed below, in its own order. The date,
            // journal class, line count, enum modes, approval fields and spare strings are not
            // checked here. Like Validate, it clears m_InvalidMessage first, so after a successful
            // run GetInvalidMessage returns no message from an earlier failed check.
            StringBuilder sbInvalidMsg = new StringBuilder();
            this.m_InvalidMessage = string.Empty;

            try
            {
                // ValidateForAs starts with Number rather than Id, so for the same entity its
                // messages come in a different order from those of Validate.
                ValidateNumber(this.Number, true, this.Number);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // Id is held to the same bound argument 0 as in Validate.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // The same ten-character rule on DateClass applies here.
                ValidateDateClass(this.DateClass, true, this.DateClass);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // State keeps its enum membership check in this subset.
                ValidateState(this.State, true, this.State);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // AccProcessDate is checked here, while Date is not.
                ValidateAccProcessDate(this.AccProcessDate, true, this.AccProcessDate);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // InputAreaUserId keeps bound argument 1 in this subset as well.
                ValidateInputAreaUserId(this.InputAreaUserId, true, this.InputAreaUserId);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                ValidateInputUserMgrId(this.InputUserMgrId, true, this.InputUserMgrId);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // InputUserBuGroupId uses bound argument 0, as in Validate.
                ValidateInputUserBuGroupId(this.InputUserBuGroupId, true, this.InputUserBuGroupId);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // OrgId is checked here, while OldId and MgrId are not.
                ValidateOrgId(this.OrgId, true, this.OrgId);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }
            try
            {
                // DeleteAreaUserId is read without this., which names the same property. As the
                // last check, its message comes last.
                ValidateDeleteAreaUserId(DeleteAreaUserId, true, this.DeleteAreaUserId);
            }
            catch (TormetoBEException e)
            {
                sbInvalidMsg.AppendLine(e.Message);
            }


            // The outcome rule is the same as in Validate: any collected message gives false and
            // is stored for GetInvalidMessage.
            if (0 < sbInvalidMsg.Length)
            {
                this.m_InvalidMessage = sbInvalidMsg.ToString();
                return false;
            }

            // On success, m_InvalidMessage stays empty from the reset at the start.
            return true;
        }
        #endregion
        #region プロパティ取得

        /// <summary>
        /// マスター毎の更新制御種別取得・設定
        /// </summary>
        public MasterLockType MgrLockType
        {
            // MgrLockType is an auto-property with no caption and no check. Neither validation
            // method reads it, and it holds whatever the caller last assigned, or the default of
            // its type.
            get;
            set;
        }

        /// <summary>
        /// ＩＤを取得・設定
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            // Id and the other plain properties store and return the field without any check.
            // Invalid values are reported only when a validation method runs.
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }
        /// <summary>
        /// ＭｇｒＩＤを取得・設定
        /// </summary>
        [ToStringParameter]
        public int MgrId
        {
            get { return this.m_MgrId; }
            set { this.m_MgrId = value; }
        }
        /// <summary>
        /// 伝票日付を取得・設定
        /// </summary>
        public IntDate Date
        {
            // Date is stored as given; only its emptiness is checked later, by ValidateDate.
            get { return this.m_Date; }
            set { this.m_Date = value; }
        }
        /// <summary>
        /// 伝票番号を取得・設定
        /// </summary>
        public int Number
        {
            get { return this.m_Number; }
            set { this.m_Number = value; }
        }
        
        /// <summary>
        /// 仕訳区分を取得・設定
        /// </summary>
        public JournalClass JournalClass
        {
            get { return this.m_JournalClass; }
            set { this.m_JournalClass = value; }
        }
        /// <summary>
        /// 日付・仕訳区分を取得・設定
        /// </summary>
        public int DateClass
        {
            // DateClass is a plain int. Its ten-character form is enforced only by
            // ValidateDateClass, not by this setter.
            get { return this.m_DateClass; }
            set { this.m_DateClass = value; }
        }
        /// <summary>
        /// 状態区分を取得・設定
        /// </summary>
        [ToStringParameter]
        public JournalState State
        {
            get { return this.m_State; }
            set { this.m_State = value; }
        }
        /// <summary>
        /// 伝票内行数を取得・設定
        /// </summary>
        public int LineTotalCount
        {
            get { return this.m_LineTotalCount; }
            set { this.m_LineTotalCount = value; }
        }
        /// <summary>
        /// 会計処理日付を取得・設定
        /// </summary>
        public IntDate AccProcessDate
        {
            get { return this.m_AccProcessDate; }
            set { this.m_AccProcessDate = value; }
        }
        /// <summary>
        /// 入力日付時間を取得・設定
        /// </summary>
        public DateTime InputDateTime
        {
            // InputDateTime has a caption but no check in this class.
            get { return this.m_InputDateTime; }
            set { this.m_InputDateTime = value; }
        }
        /// <summary>
        /// 入力ユーザーIDを取得・設定
        /// </summary>
        [ToStringParameter]
        public int InputAreaUserId
        {
            get { return this.m_InputAreaUserId; }
            set { this.m_InputAreaUserId = value; }
        }
        /// <summary>
        /// 入力事業区分IDを取得・設定
        /// </summary>
        [ToStringParameter]
        public int InputUserMgrId
        {
            get { return this.m_InputUserMgrId; }
            set { this.m_InputUserMgrId = value; }
        }
        /// <summary>
        /// 入力拠点IDを取得・設定
        /// </summary>
        [ToStringParameter]
        public int InputUserBuGroupId
        {
            get { return this.m_InputUserBuGroupId; }
            set { this.m_InputUserBuGroupId = value; }
        }
        /// <summary>
        /// 削除日付時間を取得・設定
        /// </summary>
        public DateTime DeleteDateTime
        {
            // DeleteDateTime is neither checked nor tied to DeleteAreaUserId.
            get { return this.m_DeleteDateTime; }
            set { this.m_DeleteDateTime = value; }
        }
        /// <summary>
        /// 削除ユーザーIDを取得・設定
        /// </summary>
        [ToStringParameter]
        public int DeleteAreaUserId
        {
            get { return this.m_DeleteAreaUserId; }
            set { this.m_DeleteAreaUserId = value; }
        }
        /// <summary>
        /// 入力プログラム区分を取得・設定
        /// </summary>
        public InputProgramClass InputProgramClass
        {
            get { return this.m_InputProgramClass; }
            set { this.m_InputProgramClass = value; }
        }
        /// <summary>
        /// 仕訳配賦IDを取得・設定
        /// </summary>
        [ToStringParameter]
        public int JournalAllocationId
        {
            get { return this.m_JournalAllocationId; }
            set { this.m_JournalAllocationId = value; }
        }
        /// <summary>
        /// 仕訳受入区分を取得・設定
        /// </summary>
        public JournalInputMode InputMode
        {
            get { return this.m_InputMode; }
            set { this.m_InputMode = value; }
        }
        /// <summary>
        /// 入力補助区分を取得・設定
        /// </summary>
        public AuxiliaryInputMode AuxiliaryInputMode
        {
            get { return this.m_AuxiliaryInputMode; }
            set { this.m_AuxiliaryInputMode = value; }
        }
        /// <summary>
        /// 入力モジュール名を取得・設定
        /// </summary>
        [ToStringParameter]
        public string InputModuleName
        {
            get { return this.m_InputModuleName; }
            // A null value is stored as an empty string, and TrimEnd removes trailing white space,
            // so "abc  " is stored as "abc" while any leading spaces stay. This is why reads never
            // return null and why the 64-character limit applies to the trimmed text.
            set { this.m_InputModuleName = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// 承認状態を取得・設定
        /// </summary>
        public ApprovalRank ApprovalRank
        {
            get { return this.m_ApprovalRank; }
            set { this.m_ApprovalRank = value; }
        }
        /// <summary>
        /// 承認ユーザーID①を取得・設定
        /// </summary>
        public int ApprovalAreaUserId1
        {
            get { return this.m_ApprovalAreaUserId1; }
            set { this.m_ApprovalAreaUserId1 = value; }
        }
        /// <summary>
        /// 承認ユーザーID②を取得・設定
        /// </summary>
        public int ApprovalAreaUserId2
        {
            get { return this.m_ApprovalAreaUserId2; }
            set { this.m_ApprovalAreaUserId2 = value; }
        }
        /// <summary>
        /// 承認ユーザーID③を取得・設定
        /// </summary>
        public int ApprovalAreaUserId3
        {
            get { return this.m_ApprovalAreaUserId3; }
            set { this.m_ApprovalAreaUserId3 = value; }
        }
        /// <summary>
        /// 承認ユーザーID④を取得・設定
        /// </summary>
        public int ApprovalAreaUserId4
        {
            get { return this.m_ApprovalAreaUserId4; }
            set { this.m_ApprovalAreaUserId4 = value; }
        }
        /// <summary>
        /// 承認ユーザーID⑤を取得・設定
        /// </summary>
        public int ApprovalAreaUserId5
        {
            get { return this.m_ApprovalAreaUserId5; }
            set { this.m_ApprovalAreaUserId5 = value; }
        }
        /// <summary>
        /// 承認日付時間①を取得・設定
        /// </summary>
        public DateTime ApprovalDateTime1
        {
            // The five approval times are stored without any check. Nothing here keeps them
            // consistent with the approval user IDs or ApprovalRank.
            get { return this.m_ApprovalDateTime1; }
            set { this.m_ApprovalDateTime1 = value; }
        }
        /// <summary>
        /// 承認日付時間②を取得・設定
        /// </summary>
        public DateTime ApprovalDateTime2
        {
            get { return this.m_ApprovalDateTime2; }
            set { this.m_ApprovalDateTime2 = value; }
        }
        /// <summary>
        /// 承認日付時間③を取得・設定
        /// </summary>
        public DateTime ApprovalDateTime3
        {
            get { return this.m_ApprovalDateTime3; }
            set { this.m_ApprovalDateTime3 = value; }
        }
        /// <summary>
        /// 承認日付時間④を取得・設定
        /// </summary>
        public DateTime ApprovalDateTime4
        {
            get { return this.m_ApprovalDateTime4; }
            set { this.m_ApprovalDateTime4 = value; }
        }
        /// <summary>
        /// 承認日付時間⑤を取得・設定
        /// </summary>
        public DateTime ApprovalDateTime5
        {
            get { return this.m_ApprovalDateTime5; }
            set { this.m_ApprovalDateTime5 = value; }
        }
        /// <summary>
        /// 修正前伝票IDを取得・設定
        /// </summary>
        [ToStringParameter]
        public int OldId
        {
            get { return this.m_OldId; }
            set { this.m_OldId = value; }
        }
        /// <summary>
        /// 初代伝票IDを取得・設定
        /// </summary>
        [ToStringParameter]
        public int OrgId
        {
            get { return this.m_OrgId; }
            set { this.m_OrgId = value; }
        }
        /// <summary>
        /// 予備１を取得・設定
        /// </summary>
        public int Reserve1
        {
            // Reserve1 to Reserve3 are plain ints with captions but no checks.
            get { return this.m_Reserve1; }
            set { this.m_Reserve1 = value; }
        }
        /// <summary>
        /// 予備２を取得・設定
        /// </summary>
        public int Reserve2
        {
            get { return this.m_Reserve2; }
            set { this.m_Reserve2 = value; }
        }
        /// <summary>
        /// 予備３を取得・設定
        /// </summary>
        public int Reserve3
        {
            get { return this.m_Reserve3; }
            set { this.m_Reserve3 = value; }
        }
        /// <summary>
        /// 予備金額１を取得・設定
        /// </summary>
        public decimal ReserveMoney1
        {
            // The three ReserveMoney amounts are decimals with no checks.
            get { return this.m_ReserveMoney1; }
            set { this.m_ReserveMoney1 = value; }
        }
        /// <summary>
        /// 予備金額２を取得・設定
        /// </summary>
        public decimal ReserveMoney2
        {
            get { return this.m_ReserveMoney2; }
            set { this.m_ReserveMoney2 = value; }
        }
        /// <summary>
        /// 予備金額３を取得・設定
        /// </summary>
        public decimal ReserveMoney3
        {
            get { return this.m_ReserveMoney3; }
            set { this.m_ReserveMoney3 = value; }
        }
        /// <summary>
        /// 予備文字列１を取得・設定
        /// </summary>
        public string ReserveString1
        {
            get { return this.m_ReserveString1; }
            // This uses the same null-to-empty and TrimEnd rule as InputModuleName. For example,
            // 60 characters followed by 10 spaces is stored as the 60 characters, which then fits
            // the 64 limit.
            set { this.m_ReserveString1 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// 予備文字列２を取得・設定
        /// </summary>
        public string ReserveString2
        {
            get { return this.m_ReserveString2; }
            // The same normalisation applies before ValidateReserveString2 measures the text
            // against 128.
            set { this.m_ReserveString2 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// 予備文字列３を取得・設定
        /// </summary>
        public string ReserveString3
        {
            get { return this.m_ReserveString3; }
            // The same normalisation applies before ValidateReserveString3 measures the text
            // against 256.
            set { this.m_ReserveString3 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// 更新日付時間を取得・設定
        /// </summary>
        public DateTime UpdateTime
        {
            // UpdateTime is stored as given and not checked.
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }
        #endregion
        #region GetInvalidMessage
        /// <summary>
        /// Validateで作成したメッセージを返す
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns whatever the last call to Validate or ValidateForAs stored: empty after a
            // successful run or before any validation, otherwise the collected messages separated
            // by line breaks. Reading it does not clear it.
            return this.m_InvalidMessage;
        }
        #endregion
        #region 他のインスタンスへのコピー
        /// <summary>
        /// 他のインスタンスへのコピー
        /// </summary>
        /// <param name="obj">対象インスタンス</param>
        public void CopyTo(BEJournalHeader obj)
        {
            // All copying is done by BusinessEntityBase.CopyTo; this overload only narrows the
            // parameter type to BEJournalHeader. A field added to this class is therefore copied
            // only if that base method picks it up.
            base.CopyTo(obj);
        }
        #endregion
        #region クローン
        /// <summary>
        /// クローン
        /// </summary>
        /// <returns></returns>
        public BEJournalHeader Clone()
        {
            // The result of the base Clone is cast to BEJournalHeader. The cast throws
            // InvalidCastException if the returned object is not of this type, so this method
            // relies on the base clone producing an instance of the runtime type.
            return (BEJournalHeader)base.Clone();
        }
        #endregion
        #region エンティティ名
        /// <summary>
        /// 画面表示用エンティティ名
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The display name is built from MasterName alone, so the result always equals
                // MasterName, and each read creates a new builder.
                StringBuilder names = new StringBuilder();
                names.Append(MasterName);
                return names.ToString();
            }
        }
        #endregion
    }
    #endregion
}
