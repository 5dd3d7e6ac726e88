/*
 * Holds one reserve slip as a business entity: header fields with their captions and length
 * limits, the reserve users in ReserveUserList, and the detail lines in DataList. Each field has a
 * static Validate method that runs its EntityValidator checks inside ValidateItemHelper, so
 * callers can validate a single value before assigning it. The instance Validate method runs every
 * header check in a fixed order and collects all failure messages. Only if the header passes does
 * it check the reserve users, and GetInvalidMessage then returns whatever text the last Validate
 * call left behind.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BE予約伝票管理情報
    /// </summary>
    [Serializable()]
    public class BEReserve :
        BusinessEntityBase,
        IMgrMasterLock,
        IBuMasterLock,
        IKmkMasterLock,
        IMasterCodeAndName,
        IMasterKana,
        ISlipMaster<BEReserveEntry>,
        IReferenceMgrId
    {
        #region プロパティ等
        /// <summary>
        /// 予約明細の保有上限数
        /// </summary>
        public const int MaxDataCount = 999;

        /// <summary>
        /// 対応物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "Reserve";

        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "予約伝票";

        #region 予約伝票ID
        /// <summary>
        /// 予約伝票ID 表示用名称
        /// </summary>
        public const string IdCaption = "予約伝票ID";

        /// <summary>
        /// 予約伝票管理情報ID
        /// </summary>
        private int m_Id = 0;
        #endregion

        #region コード
        /// <summary>
        /// コード 表示用名称
        /// </summary>
        public const string CodeCaption = "コード";

        /// <summary>
        /// コード保有桁数
        /// </summary>
        public const int CodeLength = 4;
        #endregion

        #region 予約伝票名
        /// <summary>
        /// 名称 表示用名称
        /// </summary>
        public const string NameCaption = "予約伝票名";

        /// <summary>
        /// 名称保有桁数
        /// </summary>
        public const int NameLength = 34;
        #endregion

        #region ｶﾅ索引
        /// <summary>
        /// カナ 表示用名称
        /// </summary>
        public const string KanaCaption = "ｶﾅ索引";

        /// <summary>
        /// 予約伝票管理情報カナ保有桁数
        /// </summary>
        public const int KanaLength = 5;
        #endregion

        #region 会計区分ID
        /// <summary>
        /// 会計区分ID 表示用名称
        /// </summary>
        public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);

        /// <summary>
        /// 会計区分 ID
        /// </summary>
        private int m_MgrId = 0;
        #endregion

        #region 予約種別
        /// <summary>
        /// 予約種別  表示用名称
        /// </summary>
        public const string TypeCaption = "予約種別";

        /// <summary>
        /// 予約種別
        /// </summary>
        private ReserveJournalType m_Type = ReserveJournalType.Monthly;
        #endregion

        #region 予約月
        /// <summary>
        /// 予約月  表示用名称
        /// </summary>
        public const string MonthCaption = "予約月";

        /// <summary>
        /// 予約月
        /// </summary>
        private MonthFlags m_Month;
        #endregion

        #region 予約週
        /// <summary>
        /// 予約週  表示用名称
        /// </summary>
        public const string WeekIndexCaption = "予約週";

        /// <summary>
        /// 予約週
        /// </summary>
        private WeekIndexFlags m_WeekIndex;
        #endregion

        #region 予約日にち
        /// <summary>
        /// 予約日にち  表示用名称
        /// </summary>
        public const string DayCaption = "予約日にち";

        /// <summary>
        /// 予約日にち
        /// </summary>
        private Days m_Day;
        #endregion

        #region 予約曜日
        /// <summary>
        /// 予約曜日  表示用名称
        /// </summary>
        public const string DayOfWeekCaption = "予約曜日";

        /// <summary>
        /// 予約曜日
        /// </summary>
        private DayOfWeekFlags m_DayOfWeek;
        #endregion

        #region 予約日
        /// <summary>
        /// 予約日  表示用名称
        /// </summary>
        public const string ReserveDateCaption = "予約日";

        /// <summary>
        /// 予約年月日
        /// </summary>
        private IntDate m_ReserveDate;
        #endregion

        #region 総回数
        /// <summary>
        /// 総回数  表示用名称
        /// </summary>
        public const string TotalCountCaption = "総回数";

        /// <summary>
        ///  総回数
        /// </summary>
        private short m_TotalCount = 0;
        #endregion

        #region 残り回数
        /// <summary>
        /// 残り回数  表示用名称 
        /// </summary>
        public const string RemainCountCaption = "残り回数";

        /// <summary>
        ///  残り回数
        /// </summary>
        private short m_RemainCount = 0;
        #endregion

        #region 前回登録日
        /// <summary>
        /// 前回登録日  表示用名称
        /// </summary>
        public const string LastRegistDateCaption = "前回登録日";

        /// <summary>
        /// 前回登録日
        /// </summary>
        private IntDate m_LastRegistDate;
        #endregion

        #region 次回登録予定日
        /// <summary>
        /// 次回登録予定日  表示用名称
        /// </summary>
        public const string ScheduledDateCaption = "次回登録予定日";

        /// <summary>
        /// 次回登録予定日
        /// </summary>
        private IntDate m_ScheduledDate;
        #endregion

        #region 休日設定
        /// <summary>
        /// 休日設定  表示用名称
        /// </summary>
        public const string HolidaySettingCaption = "休日設定";

        /// <summary>
        /// 休日設定
        /// </summary>
        private HolidaySetting m_HolidaySetting;
        #endregion

        #region 仕訳区分
        /// <summary>
        /// 仕訳区分  表示用名称
        /// </summary>
        public const string JournalClassCaption = "仕訳区分";
        #endregion

        #region 予備１
        /// <summary>
        /// 予備１  表示用名称
        /// </summary>
        public const string Reserve1Caption = "予備１";

        /// <summary>
        /// 予備１
        /// </summary>
        private int m_Reserve1 = 0;
        #endregion

        #region 予備２
        /// <summary>
        /// 予備２  表示用名称
        /// </summary>
        public const string Reserve2Caption = "予備２";

        /// <summary>
        /// 予備２
        /// </summary>
        private int m_Reserve2 = 0;
        #endregion

        #region 予備３
        /// <summary>
        /// 予備３  表示用名称
        /// </summary>
        public const string Reserve3Caption = "予備３";

        /// <summary>
        /// 予備３
        /// </summary>
        private int m_Reserve3 = 0;
        #endregion

        #region 更新日付時間
        /// <summary>
        /// 更新日付時間  表示用名称
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// 更新日付時間
        /// </summary>
        private DateTime m_UpdateTime;
        #endregion

        #endregion

        #region デフォルトコンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BEReserve()
            : base()
        {
            // The auto-property has no initializer, so this assignment is what lets Validate call
            // ReserveUserList.Find on a new instance; a caller that later sets the list to null
            // would break that call.
            this.ReserveUserList = new List<BEReserveUser>();

            // 初期値
            this.ReserveDate = IntDate.Today;
            // A new slip starts with all twelve month flags set, so a monthly reservation covers
            // every month until the caller narrows it. ValidateMonth checks this value with
            // CheckFlags, which accepts a combined value such as this one.
            this.Month = MonthFlags.January
                | MonthFlags.February
                | MonthFlags.March
                | MonthFlags.April
                | MonthFlags.May
                | MonthFlags.June
                | MonthFlags.July
                | MonthFlags.August
                | MonthFlags.September
                | MonthFlags.October
                | MonthFlags.November
                | MonthFlags.December;
        }
        #endregion

        #region ReserveUserList プロパティ
        /// <summary>
        /// 予約ユーザリスト
        /// </summary>
        public List<BEReserveUser> ReserveUserList
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 明細行の行番号を更新する。
        /// ※リストの並び順に1から整数値を振る。
        /// </summary>
        public void SetEntryLineNumber()
        {
            // Numbering restarts at 1 on every call and follows the current list order, so call
            // this again after inserting, removing or reordering entries. On an empty DataList
            // nothing is changed.
            int number = 1;
            this.DataList.ForEach(reserveEntry =>
            {
                // Post-increment hands out the current value and then advances the captured local.
                // With three entries they get 1, 2 and 3, and number ends at 4.
                reserveEntry.LineNumber = number++;
            });
        }

        #region チェック処理
        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="id">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag = null)
        {
            // The id is compared against 0 with CheckGreater. The same 0 bound is used for MgrId
            // and for Reserve1 to Reserve3, and all of these fields default to 0.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(id, IdCaption, tag);
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="code">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateCode(string code, bool throwOnError, object tag = null)
        {
            // Inside the lambda the checks run in order: null, length against CodeLength (4),
            // empty, half-width characters, then spaces. Once one check throws, the later calls
            // are not reached, so the first failing check decides the message. Through Validate
            // the value is never null, because the Code setter turns null into an empty string and
            // trims trailing whitespace.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(code, CodeCaption, tag);
                EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
                EntityValidator.CheckEmpty(code, CodeCaption, tag);
                EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
                AccEntityValidator.CheckSpace(code, CodeCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="name">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateName(string name, bool throwOnError, object tag = null)
        {
            // Name is checked for null, length against NameLength (34) and emptiness. There is no
            // half-width check, so full-width characters are allowed, and there is no space check,
            // unlike Code.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="kana">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateKana(string kana, bool throwOnError, object tag = null)
        {
            // Kana is checked for half-width characters before length (KanaLength, 5). There is no
            // CheckEmpty call, so an empty kana, which is what the setter stores for null, is not
            // rejected by an emptiness check.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(kana, KanaCaption, tag);
                EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
                EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="mgrId">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag = null)
        {
            // Only CheckGreater against 0 runs here, with no CheckNull call. The caption comes
            // from MgrIdCaption, a static readonly string built from TermTool at type
            // initialization rather than a const.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="type">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateType(ReserveJournalType type, bool throwOnError, object tag)
        {
            // CheckEnum runs first, and None is then rejected explicitly, so a value defined in
            // ReserveJournalType can still fail. A new instance passes because m_Type defaults to
            // Monthly.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(type, typeof(ReserveJournalType), TypeCaption, tag);

                // ReserveJournalType.Noneがだめ
                if (type == ReserveJournalType.None)
                {
                    // This throw happens inside the lambda, like the EntityValidator checks, so
                    // ValidateItemHelper receives it together with throwOnError. Validate catches
                    // it as a TormetoBEException and records its message.
                    throw new TormetoBEEnumException(TypeCaption, string.Format("{0}にReserveJournalType.None(指定なし)を設定することはできません。", TypeCaption), tag);
                }
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="month">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateMonth(MonthFlags month, bool throwOnError, object tag)
        {
            // Month, WeekIndex and DayOfWeek are flag enums checked with CheckFlags, so
            // combinations of members are checked as flags. Day and HolidaySetting use CheckEnum
            // instead.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(month, MonthCaption, tag);
                EntityValidator.CheckFlags(month, typeof(MonthFlags), MonthCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="weekIndex">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateWeekIndex(WeekIndexFlags weekIndex, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(weekIndex, WeekIndexCaption, tag);
                EntityValidator.CheckFlags(weekIndex, typeof(WeekIndexFlags), WeekIndexCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="day">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateDay(Days day, bool throwOnError, object tag)
        {
            // Days is checked with CheckEnum rather than CheckFlags, so it is treated as a single
            // enum value and not a combination.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(day, DayCaption, tag);
                EntityValidator.CheckEnum(day, typeof(Days), DayCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="dayOfWeek">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateDayOfWeek(DayOfWeekFlags dayOfWeek, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(dayOfWeek, DayOfWeekCaption, tag);
                EntityValidator.CheckFlags(dayOfWeek, typeof(DayOfWeekFlags), DayOfWeekCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="reserveDate">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateReserveDate(IntDate reserveDate, bool throwOnError, object tag)
        {
            // ReserveDate is the only date here that also goes through CheckDateEmpty. The
            // constructor sets it to IntDate.Today, so a new instance starts with a date filled
            // in.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(reserveDate, ReserveDateCaption, tag);
                EntityValidator.CheckDateEmpty(reserveDate, false, ReserveDateCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="totalCount">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateTotalCount(short totalCount, bool throwOnError, object tag)
        {
            // The counts are compared against 0 and against MaxDataCount (999), both cast to short
            // to match the value's type; 999 fits in a short.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(totalCount, TotalCountCaption, tag);
                EntityValidator.CheckGreater(totalCount, (short)0, TotalCountCaption, tag);
                EntityValidator.CheckLessThan(totalCount, (short)MaxDataCount, TotalCountCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="remainCount">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateRemainCount(short remainCount, bool throwOnError, object tag)
        {
            // RemainCount has the same bounds as TotalCount, but neither this method nor Validate
            // compares the two counts with each other.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(remainCount, RemainCountCaption, tag);
                EntityValidator.CheckGreater(remainCount, (short)0, RemainCountCaption, tag);
                EntityValidator.CheckLessThan(remainCount, (short)MaxDataCount, RemainCountCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="lastRegistDate">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateLastRegistDate(IntDate lastRegistDate, bool throwOnError, object tag)
        {
            // Only CheckNull runs here, with no CheckDateEmpty call as ReserveDate has, so an
            // unset date is not rejected by an emptiness check. ValidateScheduledDate is built the
            // same way.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(lastRegistDate, LastRegistDateCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="scheduledDate">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateScheduledDate(IntDate scheduledDate, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(scheduledDate, ScheduledDateCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="holidaySetting">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateHolidaySetting(HolidaySetting holidaySetting, bool throwOnError, object tag)
        {
            // Only CheckEnum runs here; no member of HolidaySetting is excluded the way
            // ValidateType excludes None.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(holidaySetting, typeof(HolidaySetting), HolidaySettingCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="journalClass">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateJournalClass(JournalClass journalClass, bool throwOnError, object tag)
        {
            // Only CheckEnum runs here. The field defaults to JournalClass.Normal, so a new
            // instance starts with a defined member.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(journalClass, typeof(JournalClass), JournalClassCaption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="reserve1">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateReserve1(int reserve1, bool throwOnError, object tag)
        {
            // Reserve1, Reserve2 and Reserve3 each get CheckNull and CheckGreater against 0, and
            // all three fields start at 0.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(reserve1, Reserve1Caption, tag);
                EntityValidator.CheckGreater(reserve1, 0, Reserve1Caption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="reserve2">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateReserve2(int reserve2, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(reserve2, Reserve2Caption, tag);
                EntityValidator.CheckGreater(reserve2, 0, Reserve2Caption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="reserve3">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateReserve3(int reserve3, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(reserve3, Reserve3Caption, tag);
                EntityValidator.CheckGreater(reserve3, 0, Reserve3Caption, tag);
            });
        }

        /// <summary>
        /// 値が妥当かどうかをチェックし、妥当でなかったら例外をスローします。
        /// </summary>
        /// <param name="updateTime">チェックを行う値</param>
        /// <param name="throwOnError">いなかった場合に例外を発生させるかどうか。falseの場合は戻り値のみで結果を返す</param>
        /// <param name="tag">例外を発生させる時のTag</param>
        /// <returns>チェック結果</returns>
        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            // Only CheckNull runs here. m_UpdateTime has no initializer, so a new instance holds
            // default(DateTime) until it is assigned.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
            });
        }

        /// <summary>
        /// 現在のState プロパティ値が妥当であるかどうかをチェックします。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // One line is appended here for each header field whose check throws, in the fixed
            // order of the calls below.
            StringBuilder invalidMessage = new StringBuilder();
            // The message is cleared first so that a message from an earlier failed call does not
            // survive a later call that passes.
            m_InvalidMessage = string.Empty;

            #region BEReserveのプロパティチェック

            // 予約ユーザリスト以外のプロパティをチェック
            try
            {
                // Each check is called with throwOnError true and its TormetoBEException is
                // caught, so one bad field does not stop the checks after it. The value itself is
                // passed as the tag.
                BEReserve.ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                // AppendLine gives each failing field its own line. With a bad Code and a bad
                // Name, the result holds two lines, with the Code message first.
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateCode(this.Code, true, this.Code);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateKana(this.Kana, true, this.Kana);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                // Type is passed as its own tag, like every other field here, so the exception
                // carries the value that was rejected.
                BEReserve.ValidateType(this.Type, true, this.Type);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateMonth(this.Month, true, this.Month);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateWeekIndex(this.WeekIndex, true, this.WeekIndex);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateDay(this.Day, true, this.Day);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateDayOfWeek(this.DayOfWeek, true, this.DayOfWeek);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateReserveDate(this.ReserveDate, true, this.ReserveDate);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateTotalCount(this.TotalCount, true, this.TotalCount);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateRemainCount(this.RemainCount, true, this.RemainCount);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateLastRegistDate(this.LastRegistDate, true, this.LastRegistDate);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateScheduledDate(this.ScheduledDate, true, this.ScheduledDate);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateHolidaySetting(this.HolidaySetting, true, this.HolidaySetting);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateJournalClass(this.JournalClass, true, this.JournalClass);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateReserve1(this.Reserve1, true, this.Reserve1);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateReserve2(this.Reserve2, true, this.Reserve2);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateReserve3(this.Reserve3, true, this.Reserve3);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                BEReserve.ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            // If any header field failed, the method returns false at once and does not check the
            // reserve users, so the message then holds only header errors.
            if (0 < invalidMessage.Length)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }

            #endregion

            #region 予約ユーザリストのチェック
            // 予約ユーザリストのチェック
            BEReserveUser beReserveUser = this.ReserveUserList.Find(reserveUser =>
            {
                // Find calls each user's Validate in list order and stops at the first one that
                // returns false. Users after it are not validated on this pass. An empty list
                // yields null.
                return !(reserveUser.Validate());
            });

            // A null result means every user passed, or that the list is empty. The entries in
            // DataList are not checked by this method.
            if (beReserveUser != null)
            {
                // Only the first failing user's message is kept; any other invalid users are not
                // reported until this one is corrected and Validate runs again.
                m_InvalidMessage = beReserveUser.GetInvalidMessage();
                return false;
            }
            #endregion
            // Reached only when all header checks and all user checks pass, and m_InvalidMessage
            // is still the empty string set at the start.
            return true;
        }
        #endregion

        #region 標準マスタのロック用メンバ
        /// <summary>
        /// 予約伝票管理情報のロック種別（会計単位で共通の処理を行うための拡張プロパティ）
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        /// <summary>
        /// 予約伝票管理情報のロック種別（部門単位で共通の処理を行うための拡張プロパティ）
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>
        /// 予約伝票管理情報のロック種別（科目単位で共通の処理を行うための拡張プロパティ）
        /// </summary>
        public MasterLockType KmkLockType { get; set; }
        #endregion

        #region ISlipMaster<BEReserveEntry> メンバ
        /// <summary>
        /// 予約伝票リスト
        /// </summary>
        public List<BEReserveEntry> DataList
        {
            // Returns the list object itself, so callers that add or remove items change this
            // entity's entries directly.
            get { return m_DataList; }
            // Replaces the list reference as given, with no copy, no null check and no
            // renumbering; call SetEntryLineNumber afterwards if LineNumber must follow the new
            // order.
            set { m_DataList = value; }
        }
        #endregion

        #region IBusinessEntityBaseのプロパティ実装
        /// <summary>
        /// 予約伝票明細情報リスト
        /// </summary>
        [CustomClonableEntityItemsAttribute(typeof(ICustomClonable))]
        private List<BEReserveEntry> m_DataList = new List<BEReserveEntry>();

        /// <summary>
        /// State プロパティ値が Valid ではない場合に F:TORMETO.BaseFramework.BusinessEntityBase.InvalidMessage プロパティにエラーの詳細理由が格納されます。
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        #endregion

        [ToStringParameterAttribute]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [ToStringParameterAttribute]
        public string Code
        {
            get { return m_Code; }
            // Null becomes an empty string and trailing whitespace is trimmed, so "01  " is stored
            // as "01". Leading spaces are kept and are left for ValidateCode's space check.
            set { m_Code = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// Starts as an empty string, so the getter never returns null, even before the first
        /// assignment.
        /// </summary>
        private string m_Code = string.Empty;

        [ToStringParameterAttribute]
        public string Name
        {
            get { return m_Name; }
            // Uses the same null-to-empty and trailing-trim rule as Code, so "Name  " is stored as
            // "Name" and the length check sees 4 characters.
            set { m_Name = (value ?? string.Empty).TrimEnd(); }
        }
        private string m_Name = string.Empty;

        public string Kana
        {
            get { return m_Kana; }
            // Uses the same normalization as Code and Name, so a null kana is stored as an empty
            // string and passes CheckNull in ValidateKana.
            set { m_Kana = (value ?? string.Empty).TrimEnd(); }
        }
        private string m_Kana = string.Empty;

        [ToStringParameterAttribute]
        public int MgrId
        {
            // No check runs at assignment; a value of 0 or less is only reported when
            // ValidateMgrId or Validate runs.
            get { return m_MgrId; }
            set { m_MgrId = value; }
        }

        [ToStringParameterAttribute]
        public ReserveJournalType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public MonthFlags Month
        {
            get { return m_Month; }
            // Setters store any value without checks; an invalid flag combination shows up only
            // through ValidateMonth or Validate.
            set { m_Month = value; }
        }

        public WeekIndexFlags WeekIndex
        {
            get { return m_WeekIndex; }
            set { m_WeekIndex = value; }
        }

        public Days Day
        {
            get { return m_Day; }
            set { m_Day = value; }
        }

        public DayOfWeekFlags DayOfWeek
        {
            get { return m_DayOfWeek; }
            set { m_DayOfWeek = value; }
        }

        public IntDate ReserveDate
        {
            get { return m_ReserveDate; }
            // Stored as an IntDate, not a DateTime; the constructor's IntDate.Today is the
            // starting value.
            set { m_ReserveDate = value; }
        }

        public short TotalCount
        {
            get { return m_TotalCount; }
            // Stored as a short, which matches the (short) casts in ValidateTotalCount and
            // ValidateRemainCount.
            set { m_TotalCount = value; }
        }

        public short RemainCount
        {
            get { return m_RemainCount; }
            set { m_RemainCount = value; }
        }

        public IntDate LastRegistDate
        {
            get { return m_LastRegistDate; }
            set { m_LastRegistDate = value; }
        }

        public IntDate ScheduledDate
        {
            get { return m_ScheduledDate; }
            set { m_ScheduledDate = value; }
        }

        public HolidaySetting HolidaySetting
        {
            get { return m_HolidaySetting; }
            set { m_HolidaySetting = value; }
        }

        public JournalClass JournalClass
        {
            get { return m_JournalClass; }
            set { m_JournalClass = value; }
        }
        /// <summary>
        /// Declared next to its property, like m_Code, m_Name and m_Kana, rather than in the
        /// regions at the top of the class.
        /// </summary>
        private JournalClass m_JournalClass = JournalClass.Normal;

        public int Reserve1
        {
            get { return m_Reserve1; }
            set { m_Reserve1 = value; }
        }

        public int Reserve2
        {
            get { return m_Reserve2; }
            set { m_Reserve2 = value; }
        }

        public int Reserve3
        {
            get { return m_Reserve3; }
            set { m_Reserve3 = value; }
        }

        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }

        /// <summary>
        /// State プロパティ値が Valid ではない場合に F:TORMETO.BaseFramework.BusinessEntityBase.InvalidMessage プロパティにエラーの詳細理由が格納されます。
        /// </summary>
        /// <returns>無効な状態である理由</returns>
        public string GetInvalidMessage()
        {
            // Returns the text left by the most recent Validate call. It is empty before any call
            // and after a call that passed, holds one line per failing header field after a header
            // failure, or holds a user's message after a user failure.
            return m_InvalidMessage;
        }


        /// <summary>
        /// 指定した BusinessEntityBase オブジェクトにこのインスタンスのフィールドの値をコピーします。
        /// </summary>
        /// <param name="obj">フィールドのコピー先となるBusinessEntityBase</param>
        public void CopyTo(BEReserve obj)
        {
            // Delegates entirely to the base CopyTo; this typed overload adds no copying of its
            // own.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 新しく作成したオブジェクトにこのインスタンスのフィールドの値をコピーします。
        /// </summary>
        /// <returns>フィールドがコピーされたBusinessEntityBase</returns>
        public new BEReserve Clone()
        {
            // Hides the base Clone with new and casts its result, so callers get a BEReserve
            // without casting; code that calls through a base-class reference still reaches the
            // base method.
            return (BEReserve)base.Clone();
        }

        /// <summary>
        /// このインスタンスの表示用文字列（表示用名称＋コード＋名称）を返します。
        /// </summary>
        /// <returns>表示用文字列（表示用名称＋コード＋名称）</returns>
        public string DisplayEntity
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Builds the text from a literal prefix plus Code and Name. For example, Code "01"
                // and Name "テスト予約名称01" give "予約伝票 [01 テスト予約名称01]".
                sb.Append("予約伝票 [");
                sb.Append(this.Code);   // 01
                sb.Append(" ");
                sb.Append(this.Name);   // テスト予約名称01
                sb.Append("]");

                // If Code and Name are both empty, the result is "予約伝票 [ ]", because the
                // separating space is always appended.
                return sb.ToString();

            }
        }
    }
}
