/*
 * Holds one line of cash-flow adjusted journal data as a serializable entity and checks its column
 * values on demand. Each column has a caption constant, a private backing field and a plain
 * get/set property, and no setter checks anything. Each static ValidateXxx method places one
 * column's EntityValidator checks in a lambda and hands it, with the caller's throwOnError flag,
 * to BusinessEntityBase.ValidateItemHelper. Validate runs all twenty-two column validators in a
 * fixed order, and ValidateForAs runs four of them. Both collect the failure messages into
 * m_InvalidMessage, which GetInvalidMessage returns until the next validation run clears it.
 */
using TORMETO.BaseFramework;
using System;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// キャッシュ・フロー
    /// </summary>
    [Serializable]
    public class BECashFlowAdjustedJournalData : BusinessEntityBase, IKmkMasterLock, IBuMasterLock,  IJournalData, IJournalKmkAndHojo, IJournalBu, IJournalDataUniqueKey, ISlipDataUniqueKey, ILineNumber
    {
        /// <summary>
        /// 業績
        /// </summary>
        public const string PhysicalTableName = "CashFlowAdjustedJournalData";

        /// <summary>
        /// MasterName is the text DisplayEntity writes at the start of its output, ahead of the
        /// bracketed date and slip number.
        /// </summary>
        public const string MasterName = "キャッシュ・フロー調整仕訳データ";

		/// <summary>
		/// Each XxxCaption constant is passed to the EntityValidator checks for its column as that
		/// column's name, so the same caption is used by every check on one column.
		/// ValidateDrCrMode also formats DrCrModeCaption into the message of the exception it
		/// throws itself.
		/// </summary>
		public const string IdCaption = "仕訳ID";

		/// <summary>
		/// The m_ fields are read and written only through the matching properties further down,
		/// and those setters store any value unchanged. An out-of-range value therefore stays in
		/// the entity until Validate, ValidateForAs or a single ValidateXxx call inspects it.
		/// </summary>
		private int m_Id;

        public const string HeaderIdCaption = "ヘッダーID";

		private int m_HeaderId;

		public const string MgrIdCaption = "会計区分ID";

		private int m_MgrId;

        public const string NumberCaption = "伝票番号";

		private int m_Number;

		public const string DrCrModeCaption = "貸借区分";

		/// <summary>
		/// Nothing stops DrCrMode.None from being stored here. Only ValidateDrCrMode refuses it.
		/// </summary>
		private DrCrMode m_DrCrMode;

		public const string DateCaption = "伝票日付";

		/// <summary>
		/// m_Date is checked by ValidateDate, which ValidateForAs also runs, and DisplayEntity
		/// converts it to an int.
		/// </summary>
		private IntDate m_Date;

		public const string StateCaption = "状態区分";

		private JournalState m_State;

		public const string LineNumberCaption = "行番号";

		private int m_LineNumber;

        public const string KmkIdCaption = "主科目ID";

		private int m_KmkId;

		public const string HojoIdCaption = "中科目ID";

		private int m_HojoId;

		public const string ShoIdCaption = "小科目ID";

		private int m_ShoId;

        public const string BuIdCaption = "事業ID";

		private int m_BuId;

		public const string MoneyCaption = "金額";

		/// <summary>
		/// Because m_Money is a decimal, amounts up to the twelve-digit bound used in ValidateMoney
		/// are held exactly, with no binary rounding.
		/// </summary>
		private decimal m_Money;

		public const string MatchLineNumberCaption = "相手行番号";

		/// <summary>
		/// MatchLineNumber and the four Match id fields below describe the counterpart line. Each
		/// is validated on its own and is never compared with LineNumber or with any other row.
		/// </summary>
		private int m_MatchLineNumber;

        public const string MatchKmkIdCaption = "相手主科目ID";

		private int m_MatchKmkId;

		public const string MatchHojoIdCaption = "相手中科目ID";

		private int m_MatchHojoId;

		public const string MatchShoIdCaption = "相手小科目ID";

		private int m_MatchShoId;

        public const string MatchBuIdCaption = "相手事業ID";

		private int m_MatchBuId;

		public const string Reserve1Caption = "予備1";

		/// <summary>
		/// Reserve1 to Reserve3 are plain ints. The only bound their validators pass is the literal
		/// 0.
		/// </summary>
		private int m_Reserve1;

		public const string Reserve2Caption = "予備2";

		private int m_Reserve2;

		public const string Reserve3Caption = "予備3";

		private int m_Reserve3;

        public const string UpdateTimeCaption = "更新日付時間";

		/// <summary>
		/// The only check on m_UpdateTime is the CheckNull call in ValidateUpdateTime, so no range
		/// or ordering rule applies to it.
		/// </summary>
		private DateTime m_UpdateTime;

        /// <summary>
        /// 仕訳ID
        /// </summary>
        /// <param name="id">仕訳ID</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // Every ValidateXxx method below has this shape: the column's checks sit in a lambda
            // given to ValidateItemHelper along with throwOnError, and the bool result is whatever
            // that helper returns. For Id the bound is 0.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //仕訳ID
                //「■仕訳IDの入力
                //・1から始まる連番。」
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// ヘッダーID
        /// </summary>
        /// <param name="headerId">ヘッダーID</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateHeaderId(int headerId, bool throwOnError, object tag)
        {
            // HeaderId is given a lower bound of 1, one higher than the 0 used for Id and for the
            // subject and business ids below.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //「■ヘッダーIDの入力
                //・0～１を許容しない。(１から始まる数値)」
                EntityValidator.CheckGreater(headerId, 1, HeaderIdCaption, tag);
            });
        }

        /// <summary>
        /// 会計区分ID
        /// </summary>
        /// <param name="mgrId">1から始まる数値。</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            // MgrId is given the same lower bound of 1 as HeaderId.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //「●会計区分IDの入力
                //・0～１を許容しない。(１から始まる数値)」
                EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
            });
        }

        /// <summary>
        /// 伝票番号
        /// </summary>
        /// <param name="number">漢字入力時はセットしない</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateNumber(int number, bool throwOnError, object tag)
        {
            // Number gets two checks in sequence: the lower bound 0 first, then the upper bound
            // 99999.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //		'　漢字入力時はセットしない
                //		'　(99999 * 整数 <= X <= 0 * 整数 )
                EntityValidator.CheckGreater(number, 0, NumberCaption, tag);
                // Both checks pass NumberCaption, so a failure at either end names the same
                // column.
                EntityValidator.CheckLessThan(number, 99999, NumberCaption, tag);
            });
        }

        /// <summary>
        /// 貸借区分
        /// </summary>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
        {
            // CheckEnum runs first. The explicit test that follows refuses DrCrMode.None whatever
            // CheckEnum decides about that member.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //(列挙型=DrCrMode)
                EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
                // The enum type is written out in full because this class also has a property
                // named DrCrMode. The full name makes DrCrMode.None refer unambiguously to the
                // enum member.
                if (drCrMode == TORMETO.Acc.BusinessEntity.DrCrMode.None)
                {
                    // The exception is thrown inside the lambda, so how the caller sees it,
                    // whether as a thrown exception or as a false result, is left to
                    // ValidateItemHelper and the throwOnError flag it was given.
                    throw new TormetoBEEnumException(DrCrModeCaption, String.Format("{0}にDrCrMode.None(指定なし)を設定することはできません。", DrCrModeCaption), tag);
                }
            });
        }

        /// <summary>
        /// 伝票日付
        /// </summary>
        /// <param name="date">年度内取得用は、セットしない</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateDate(IntDate date, bool throwOnError, object tag)
        {
            // The null check on the date runs before CheckDateEmpty, which is called with false as
            // its second argument.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //null禁止
                //・本体では事業の実行時共通項目を利用しているため、NULLを禁止している。
                //・プライマリキーになっているので、検索条件以外、NULLは入らない。
                //・事業実行時FWからNullへの変換を禁止しているので、NULL値は入っていない。
                EntityValidator.CheckNull(date, DateCaption, tag);

                //非Null項目で、プログラム上初期値が必要のないもの
                //・0～１を許容しない。(１から始まる数値)
                //・文字列型で記録桁が12桁(YYYYMMDDHHMI)以上のもの
                //→0,0を許容しない。
                //データベースをNULLで保存している項目はここで判定を変える。
                EntityValidator.CheckDateEmpty(date, false, DateCaption, tag);
            });
        }

        /// <summary>
        /// 状態区分
        /// </summary>
        /// <param name="state">仕訳の現在の状態</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateState(JournalState state, bool throwOnError = true, object tag = null)
        {
            // Like the id and Money validators, this method declares defaults (throwOnError =
            // true, tag = null), so it can be called with the value alone. Validate and
            // ValidateForAs still pass all three arguments.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // State gets CheckNull and then CheckEnum. Unlike DrCrMode.None, no member of
                // JournalState is refused explicitly.
                EntityValidator.CheckNull(state, StateCaption, tag);
                //(列挙型=JournalState)
                EntityValidator.CheckEnum(state, typeof(JournalState), StateCaption, tag);
                //業積では一時保存、仮起票しかないのでチェックしない
            });
        }

        /// <summary>
        /// 行番号
        /// </summary>
        /// <param name="lineNumber">1から始まる連番。</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag)
        {
            // LineNumber gets a lower bound of 1 and an upper bound of 999.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 0 * 整数 <= X <= 1000 * 整数
                EntityValidator.CheckGreater(lineNumber, 1, LineNumberCaption, tag);
                // Both bounds name LineNumberCaption. MatchLineNumber has the same upper bound but
                // a lower bound of 0.
                EntityValidator.CheckLessThan(lineNumber, 999, LineNumberCaption, tag);
            });
        }

        /// <summary>
        /// 主科目ID
        /// </summary>
        /// <param name="kmkId">0～１を許容しない。(１から始まる数値)</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateKmkId(int kmkId, bool throwOnError = true, object tag = null)
        {
            // KmkId is given a lower bound of 0, the same as HojoId, ShoId, BuId and their Match
            // counterparts.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //「0～１を許容しない。(１から始まる数値)」
                EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 中科目ID
        /// </summary>
        /// <param name="hojoId">0～１を許容しない。(１から始まる数値)</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateHojoId(int hojoId, bool throwOnError = true, object tag = null)
        {
            // Only the CheckGreater call runs here. The comment lines after it contain no code.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //「非Null項目で、プログラム上初期値が必要のないもの
                //・0～１を許容しない。(１から始まる数値)
                EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
                //・文字列型で記録桁が12桁(YYYYMMDDHHMI)以上のもの
                //→0,0を許容しない。
                //データベースをNULLで保存している項目はここで判定を変える。」
            });
        }

        /// <summary>
        /// 小科目ID
        /// </summary>
        /// <param name="shoId">0～１を許容しない。(１から始まる数値)</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateShoId(int shoId, bool throwOnError = true, object tag = null)
        {
            // ShoId gets the same single lower-bound check, with 0, as KmkId.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //0～１を許容しない。(１から始まる数値)
                EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 事業ID
        /// </summary>
        /// <param name="buId">0～１を許容しない。(１から始まる数値)</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateBuId(int buId, bool throwOnError = true, object tag = null)
        {
            // BuId gets the same single lower-bound check, with 0, as KmkId and HojoId.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //「非Null項目で、プログラム上初期値が必要のないもの
                //・0～１を許容しない。(１から始まる数値)
                EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
                //・文字列型で記録桁が12桁(YYYYMMDDHHMI)以上のもの
                //→0,0を許容しない。
                //データベースをNULLで保存している項目はここで判定を変える。」
            });
        }

        /// <summary>
        /// 金額
        /// </summary>
        /// <param name="money">-99999999999 * 整数 <= X <= 999999999999 * 整数 < 1000000000000。</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateMoney(decimal money, bool throwOnError = true, object tag = null)
        {
            // Money is checked against a lower bound of -99999999999M and an upper bound of
            // 999999999999M, and then CheckZeroEnd is called with 0.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // -99999999999 * 整数 <= X <= 999999999999 * 整数 < 1000000000000
                EntityValidator.CheckGreater(money, -99999999999M, MoneyCaption, tag);
                // The M suffix makes these bounds decimal literals, so they are compared with
                // money directly, with no conversion.
                EntityValidator.CheckLessThan(money, 999999999999M, MoneyCaption, tag);

                // 制御文字列・"0指定桁数 "
                EntityValidator.CheckZeroEnd(money, 0, MoneyCaption, tag);
            });
        }

        /// <summary>
        /// 相手行番号
        /// </summary>
        /// <param name="matchLineNumber">０を許容。1から始まる連番。</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateMatchLineNumber(int matchLineNumber, bool throwOnError, object tag)
        {
            // The lower bound here is 0, where ValidateLineNumber uses 1. The same value can
            // therefore fall on different sides of the two lower checks.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //0*整数<=X<=1000*整数
                //２つの行の場合、互いに行番号を持ち合う
                EntityValidator.CheckGreater(matchLineNumber, 0, MatchLineNumberCaption, tag);
                // The upper bound 999 matches the one ValidateLineNumber uses.
                EntityValidator.CheckLessThan(matchLineNumber, 999, MatchLineNumberCaption, tag);
            });
        }

        /// <summary>
        /// 相手主科目ID
        /// </summary>
        /// <param name="matchKmkId">0～１を許容しない。(１から始まる数値)</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateMatchKmkId(int matchKmkId, bool throwOnError, object tag)
        {
            // MatchKmkId uses the same lower bound of 0 as KmkId.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //0～１を許容しない。(１から始まる数値)
                EntityValidator.CheckGreater(matchKmkId, 0, MatchKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 相手中科目ID
        /// </summary>
        /// <param name="matchHojoId">0～１を許容しない。(１から始まる数値)</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateMatchHojoId(int matchHojoId, bool throwOnError, object tag)
        {
            // MatchHojoId is checked like HojoId. The comment lines after the check contain no
            // code.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //「非Null項目で、プログラム上初期値が必要のないもの
                //・0～１を許容しない。(１から始まる数値)
                EntityValidator.CheckGreater(matchHojoId, 0, MatchHojoIdCaption, tag);
                //・文字列型で記録桁が12桁(YYYYMMDDHHMI)以上のもの
                //→0,0を許容しない。
                //データベースをNULLで保存している項目はここで判定を変える。」
            });
        }

        /// <summary>
        /// 相手小科目ID
        /// </summary>
        /// <param name="matchShoId">0～１を許容しない。(１から始まる数値)</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateMatchShoId(int matchShoId, bool throwOnError, object tag)
        {
            // MatchShoId is checked like ShoId, with a single lower bound of 0.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //「非Null項目で、プログラム上初期値が必要のないもの
                //・0～１を許容しない。(１から始まる数値)
                EntityValidator.CheckGreater(matchShoId, 0, MatchShoIdCaption, tag);
                //・文字列型で記録桁が12桁(YYYYMMDDHHMI)以上のもの
                //→0,0を許容しない。
                //データベースをNULLで保存している項目はここで判定を変える。」
            });
        }

        /// <summary>
        /// 相手事業ID
        /// </summary>
        /// <param name="matchBuId">0～１を許容しない。(１から始まる数値)</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateMatchBuId(int matchBuId, bool throwOnError, object tag)
        {
            // MatchBuId is checked like BuId, with a single lower bound of 0.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //「非Null項目で、プログラム上初期値が必要のないもの
                //・0～１を許容しない。(１から始まる数値)
                EntityValidator.CheckGreater(matchBuId, 0, MatchBuIdCaption, tag);
                //・文字列型で記録桁が12桁(YYYYMMDDHHMI)以上のもの
                //→0,0を許容しない。
                //データベースをNULLで保存している項目はここで判定を変える。」
            });
        }

        /// <summary>
        /// 予備1
        /// </summary>
        /// <param name="reserve1">Tormeto.BackOffice.DACommonProperties.Reserve1_Start以上で、Tormeto.BackOffice.DACommonProperties.Reserve1_End以下の値に限定する。</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateReserve1(int reserve1, bool throwOnError, object tag)
        {
            // CheckNull runs before the bound check, and the only bound passed is the literal 0.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //Null禁止
                //・中途で追加したカラムに対してTS_の初期値が設定されていない為、未初期化の値が入る可能性がある。
                EntityValidator.CheckNull(reserve1, Reserve1Caption, tag);

                // 値制限
                EntityValidator.CheckGreater(reserve1, 0, Reserve1Caption, tag);
            });
        }

        /// <summary>
        /// 予備2
        /// </summary>
        /// <param name="reserve2">Tormeto.BackOffice.DACommonProperties.Reserve2_Start以上で、Tormeto.BackOffice.DACommonProperties.Reserve2_End以下の値に限定する。</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateReserve2(int reserve2, bool throwOnError, object tag)
        {
            // Reserve2 gets the same two calls as Reserve1, in the same order.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //Null禁止
                //・中途で追加したカラムに対してTS_の初期値が設定されていない為、未初期化の値が入る可能性がある。
                EntityValidator.CheckNull(reserve2, Reserve2Caption, tag);

                // 値制限
                EntityValidator.CheckGreater(reserve2, 0, Reserve2Caption, tag);
            });
        }

        /// <summary>
        /// 予備3
        /// </summary>
        /// <param name="reserve3">Tormeto.BackOffice.DACommonProperties.Reserve3_Start以上で、Tormeto.BackOffice.DACommonProperties.Reserve3_End以下の値に限定する。</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateReserve3(int reserve3, bool throwOnError, object tag)
        {
            // Reserve3 gets the same two calls as Reserve1, in the same order.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                //Null禁止
                //・中途で追加したカラムに対してTS_の初期値が設定されていない為、未初期化の値が入る可能性がある。
                EntityValidator.CheckNull(reserve3, Reserve3Caption, tag);

                // 値制限
                EntityValidator.CheckGreater(reserve3, 0, Reserve3Caption, tag);
            });
        }

        /// <summary>
        /// 更新日付時間
        /// </summary>
        /// <param name="updateTime">Tormeto.UnitTest.TestUtility.NullToUpdateTime.ToUpdateTimeで作るため、この値を直せない。</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるか(true：例外を発生、false：例外を発生しない)</param>
        /// <param name="tag">チェック対象項目あるいは、該当エンティティをセット</param>
        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            // No bound or range is applied to UpdateTime, only the null check.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
            });
        }

        /// <summary>
        /// エンティティの入力値をチェックします。
        /// </summary>
        /// <returns>true ： エンティティは適正値です。false ： エンティティに問題があります。</returns>
        public bool Validate()
        {
            // Each check sits in its own try block, so one failure does not skip the checks after
            // it. Messages reach the builder in call order, one line each.
            StringBuilder invalidMessage = new StringBuilder();
            // Clearing the field first means GetInvalidMessage never reports failures from an
            // earlier run once this run has started.
            m_InvalidMessage = String.Empty;
            // Each call passes true for throwOnError and the checked value itself as the tag, not
            // the entity. The bool each call returns is ignored, so only a caught
            // TormetoBEException adds a message.
            try
            {
                ValidateId(Id, true, Id);
            }
            catch (TormetoBEException ee)
            {
                // Only TormetoBEException is caught and collected. Any other exception thrown by
                // a check leaves Validate, and the messages gathered so far are not stored.
                invalidMessage.AppendLine(ee.Message);
            }
            // One try block catches at most one exception, so each column adds at most one line
            // even if its value would fail several of the checks inside its validator.
            try
            {
                ValidateHeaderId(this.HeaderId, true, this.HeaderId);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            // MgrId is checked here against its lower bound of 1.
            try
            {
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            // A Number that fails either bound adds one line here.
            try
            {
                ValidateNumber(this.Number, true, this.Number);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            // ValidateDrCrMode can fail in CheckEnum or in its explicit None test. Either failure
            // is recorded here only if it arrives as a TormetoBEException.
            try
            {
                ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            // A failure in either the null check or the empty-date check of the date lands in this
            // catch.
            try
            {
                ValidateDate(this.Date, true, this.Date);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            // Only the CheckNull and CheckEnum results for State can add a message here.
            try
            {
                ValidateState(this.State, true, this.State);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            // LineNumber is checked against 1 and 999.
            try
            {
                ValidateLineNumber(LineNumber, true, LineNumber);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            // The four subject and business id checks that follow each add at most one line.
            try
            {
                ValidateKmkId(KmkId, true, KmkId);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            try
            {
                ValidateHojoId(HojoId, true, HojoId);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            try
            {
                ValidateShoId(ShoId, true, ShoId);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            try
            {
                ValidateBuId(BuId, true, BuId);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            // Money can fail at either bound or at CheckZeroEnd, but the first exception ends that
            // validator, so at most one Money line is added.
            try
            {
                ValidateMoney(Money, true, Money);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            // The five counterpart checks follow the same pattern and never compare against the
            // values of this row.
            try
            {
                ValidateMatchLineNumber(MatchLineNumber, true, MatchLineNumber);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            try
            {
                ValidateMatchKmkId(MatchKmkId, true, MatchKmkId);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            try
            {
                ValidateMatchHojoId(MatchHojoId, true, MatchHojoId);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            try
            {
                ValidateMatchShoId(MatchShoId, true, MatchShoId);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            try
            {
                ValidateMatchBuId(MatchBuId, true, MatchBuId);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            // The three reserve checks each pass the literal 0 bound.
            try
            {
                ValidateReserve1(this.Reserve1, true, this.Reserve1);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            try
            {
                ValidateReserve2(this.Reserve2, true, this.Reserve2);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            try
            {
                ValidateReserve3(this.Reserve3, true, this.Reserve3);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            // UpdateTime is the last check, so its message, if any, is the last line of the text.
            try
            {
                ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }

            // For example, if only HeaderId and Money fail, the builder holds two lines, so its
            // Length is above 0, m_InvalidMessage receives both lines and the method returns
            // false. With no failures the Length is 0, the method returns true and the field stays
            // empty.
            if (0 < invalidMessage.Length)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only four checks run here, in this order: Id, Number, Date and State. HeaderId, MgrId,
        /// DrCrMode, LineNumber, the subject and business ids, Money, the Match fields, the
        /// reserves and UpdateTime are not checked, so an entity can pass here and still fail
        /// Validate.
        /// </summary>
        public bool ValidateForAs()
        {
            // Like Validate, this method clears m_InvalidMessage first.
            StringBuilder invalidMessage = new StringBuilder();
            m_InvalidMessage = String.Empty;
            // These try blocks follow the same rule as in Validate: true for throwOnError, the
            // value as the tag, and return values ignored.
            try
            {
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            try
            {
                ValidateNumber(this.Number, true, this.Number);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            try
            {
                ValidateDate(this.Date, true, this.Date);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }
            try
            {
                ValidateState(this.State, true, this.State);
            }
            catch (TormetoBEException ee)
            {
                invalidMessage.AppendLine(ee.Message);
            }

            // The result is decided the same way as in Validate: any collected line is stored and
            // makes the result false.
            if (0 < invalidMessage.Length)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }

        #region IKmkMasterLock メンバ
        /// <summary>
        /// 主科目に関するマスターロック解除データ本登録の状態を示す値を取得または設定します。
        /// </summary>
        public MasterLockType KmkLockType
        {
            // KmkLockType is an auto-property with no m_ field and no validator. Neither Validate
            // nor DisplayEntity reads it.
            get;
            set;
        }
        #endregion

        #region IBuMasterLock メンバ
        /// <summary>
        /// 事業に関するマスターロック解除データ本登録の状態を示す値を取得または設定します。
        /// </summary>
        public MasterLockType BuLockType
        {
            // BuLockType likewise is never read by Validate, ValidateForAs or DisplayEntity.
            get;
            set;
        }
        #endregion

        #region IMasterEntity メンバ

        /// <summary>
        /// m_InvalidMessage is the only state that Validate, ValidateForAs and GetInvalidMessage
        /// share. Because it starts empty, GetInvalidMessage returns an empty string before any
        /// validation has run.
        /// </summary>
        private string m_InvalidMessage = String.Empty;

		/// <summary>
		/// ToStringParameter is placed on Id, HeaderId, MgrId, State, the four subject and business
		/// ids and the four Match ids. Number, DrCrMode, Date, LineNumber, Money, MatchLineNumber,
		/// the reserves and UpdateTime do not carry it.
		/// </summary>
		[ToStringParameter]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

		[ToStringParameter]
        public int HeaderId
        {
            get { return m_HeaderId; }
            set { m_HeaderId = value; }
        }

		[ToStringParameter]
        public int MgrId
        {
            get { return m_MgrId; }
            set { m_MgrId = value; }
        }

		/// <summary>
		/// Number is one of the two values DisplayEntity prints.
		/// </summary>
		public int Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }

		public DrCrMode DrCrMode
        {
            get { return m_DrCrMode; }
            set { m_DrCrMode = value; }
        }

		/// <summary>
		/// The value stored here is what DisplayEntity converts to an int for its output.
		/// </summary>
		public IntDate Date
        {
            get { return m_Date; }
            set { m_Date = value; }
        }

		[ToStringParameter]
        public JournalState State
        {
            get { return m_State; }
            set { m_State = value; }
        }

		public int LineNumber
        {
            get { return m_LineNumber; }
            set { m_LineNumber = value; }
        }

		[ToStringParameter]
        public int KmkId
        {
            get { return m_KmkId; }
            set { m_KmkId = value; }
        }

		[ToStringParameter]
        public int HojoId
        {
            get { return m_HojoId; }
            set { m_HojoId = value; }
        }

		[ToStringParameter]
        public int ShoId
        {
            get { return m_ShoId; }
            set { m_ShoId = value; }
        }

		[ToStringParameter]
        public int BuId
        {
            get { return m_BuId; }
            set { m_BuId = value; }
        }

		/// <summary>
		/// The setter accepts any decimal. The twelve-digit limits apply only when ValidateMoney
		/// runs.
		/// </summary>
		public decimal Money
        {
            get { return m_Money; }
            set { m_Money = value; }
        }

		public int MatchLineNumber
        {
            get { return m_MatchLineNumber; }
            set { m_MatchLineNumber = value; }
        }

		[ToStringParameter]
        public int MatchKmkId
        {
            get { return m_MatchKmkId; }
            set { m_MatchKmkId = value; }
        }

		[ToStringParameter]
        public int MatchHojoId
        {
            get { return m_MatchHojoId; }
            set { m_MatchHojoId = value; }
        }

		[ToStringParameter]
        public int MatchShoId
        {
            get { return m_MatchShoId; }
            set { m_MatchShoId = value; }
        }

		[ToStringParameter]
        public int MatchBuId
        {
            get { return m_MatchBuId; }
            set { m_MatchBuId = value; }
        }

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
        /// This returns the text stored by the last failing validation. It is empty after a passing
        /// Validate or ValidateForAs.
        /// </summary>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }
        #endregion

        #region ICloneable メンバ

        /// <summary>
        /// CopyTo only forwards to base.CopyTo and adds no field copying of its own, so what gets
        /// copied is decided entirely by BusinessEntityBase.
        /// </summary>
        public void CopyTo(BECashFlowAdjustedJournalData obj)
        {
            base.CopyTo(obj);
        }


        /// <summary>
        /// The new modifier hides the base Clone so that callers holding this type get a typed
        /// result. The cast throws InvalidCastException if base.Clone returns an object of another
        /// type.
        /// </summary>
        public new BECashFlowAdjustedJournalData Clone()
        {
            return (BECashFlowAdjustedJournalData)base.Clone();
        }

        #endregion

        #region ToStringOverride メンバ

        /// <summary>
        /// エンティティを文字列で表します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The output is MasterName, then " [", the date as an integer, a space, Number and
                // "]". For example, a Date whose int form is 5 and a Number of 12 give
                // "キャッシュ・フロー調整仕訳データ [5 12]".
                StringBuilder output = new StringBuilder();
                output.Append(MasterName);

                output.Append(" [");
                // The (IntDate) cast is to Date's own type. The (int) cast uses IntDate's
                // conversion to int, so the date is printed as that integer and not as a formatted
                // date.
                output.Append((int)(IntDate)Date);
                output.Append(" ");
                // Number is appended as a plain int with default formatting, so it has no padding
                // and no separators.
                output.Append(Number);
                output.Append("]");

                return output.ToString();
            }
        }
        #endregion
    }
}
