/*
 * Provides static accounting checks on top of EntityValidator. Each Check method tests one rule
 * and returns normally on success. On failure it builds a Japanese message, usually through
 * AppendCallerMethodName, and throws a TormetoBE exception carrying the item name and the caller's
 * tag. The period-end checks work as a pair: IsSafePeriodEndDate gets a one-year upper bound from
 * GetLimitEndDate and tests the range, and CheckPeriodEndDate turns a false result into an
 * exception. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 会計向けのエンティティ妥当性検証のための機能を提供します。
	/// </summary>
	public abstract class AccEntityValidator : EntityValidator
	{
        /// <inheritdoc cref="IsSafePeriodEndDate(IntDate, int, int)" />
        /// <seealso cref="CheckPeriodEndDate(IntDate, IntDate)"/>
        public static Boolean IsSafePeriodEndDate(IntDate startDate, IntDate endDate)
        {
            // Starts as false, so an end year rejected by IsSafeYear, or an end date earlier than
            // the start, returns false without any limit being computed.
            Boolean ret = false;
            if( IsSafeYear(endDate.Year) && startDate <= endDate)
            {
                // The upper bound is the last day of a one-year period beginning at startDate; an
                // invalid or out-of-range start yields IntDate.Empty here.
                IntDate limitEndDate = GetLimitEndDate(startDate);
                // The range runs from startDate up to limitEndDate, so an end date past the
                // one-year limit makes the whole check false.
                ret = IsSafeDateRange(endDate, startDate, limitEndDate, false);
            }
            return ret;
        }

		/// <summary>
		/// 対象の期末日の妥当性を検証します。
		/// </summary>
		/// <param name="startDate">会計期間の開始日</param>
		/// <param name="endDate">会計期間の終了日</param>
		/// <exception cref="TormetoBEEndDateException">妥当性エラー</exception>
		/// <seealso cref="IsSafePeriodEndDate(IntDate, IntDate)"/>
		public static void CheckPeriodEndDate(IntDate startDate, IntDate endDate)
		{
			// Passes null for item name and tag, so the thrown exception carries neither.
			CheckPeriodEndDate(startDate, endDate, null, null);
		}

		/// <summary>
		/// 対象の期末日の妥当性を検証します。
		/// </summary>
		/// <param name="startDate">会計期間の開始日</param>
		/// <param name="endDate">会計期間の終了日</param>
        /// <param name="itemName">項目名(エラーメッセージで使用):<c>null</c>可</param>
        /// <param name="tag">エラー時に設定するデータ:<c>null</c>可</param>
		/// <exception cref="TormetoBEEndDateException">妥当性エラー</exception>
		/// <seealso cref="IsSafePeriodEndDate(IntDate, IntDate)"/>
		public static void CheckPeriodEndDate(IntDate startDate, IntDate endDate, string itemName, object tag)
		{
			// All validity logic lives in IsSafePeriodEndDate; this overload only converts a false
			// result into an exception whose message shows endDate formatted by
			// ToAccSeirekiString.
			if(! IsSafePeriodEndDate(startDate, endDate))
			{
                String message = String.Format("指定した期末日{0}は、設定可能日付の範囲外です。", endDate.ToAccSeirekiString());
                message = AppendCallerMethodName(message);
				throw new TormetoBEEndDateException(itemName, message, tag);
			}
        }

        /// <summary>
        /// Computes the latest allowed period end for a start date: one year later minus a day,
        /// with a separate case for a leap day and a clamp to IntDate.MaxDate.
        /// </summary>
        private static IntDate GetLimitEndDate(IntDate date)
        {
            IntDate ret = IntDate.Empty;
            // Invalid dates and years rejected by IsSafeYear return IntDate.Empty at once, so no
            // date arithmetic runs on them.
            if (!IntDate.Validate(date) || !IsSafeYear(date.Year))
            {
                return IntDate.Empty;
            }
            // A start on February 29 of a leap year takes the plain one-year step with no day
            // subtracted. Every other start takes the other branch, so a period starting on the
            // first of a month ends on the last day of the previous month one year on.
            if (IntDate.IsLeapYear(date.Year) && date.Month == 2 && date.Day == 29)
            {
                ret = date.AddYears(1);
            }
            else
            {
                ret = date.AddYears(1).AddDays(-1);
            }
            // If the computed year is one IsSafeYear rejects, the limit is clamped to
            // IntDate.MaxDate instead.
            if (!IsSafeYear(ret.Year))
            {
                ret = IntDate.MaxDate;
            }
            return ret;
        }

		/// <summary>
		/// 値の大小性を検証します。(<c>Int32</c>型)
		/// </summary>
		/// <param name="from">小とすべき値</param>
		/// <param name="to">大とすべき値</param>
		/// <param name="fromItemName">項目名(エラーメッセージで使用):<c>from</c>が大</param>
		/// <param name="toItemName">項目名(エラーメッセージで使用):<c>to</c>が小</param>
		/// <param name="tag">エラー時に設定するデータ:<c>null</c>可</param>
		/// <exception cref="TormetoBEMagnitudeCorrelationException">値の大小性のエラー</exception>
		public static void CheckMagnitudeCorrelationInt(Int32 from, Int32 to, string fromItemName, string toItemName, object tag)
		{
			// Only a strictly larger from fails and equal values pass; with from 5 and to 3,
			// CompareTo is positive and the exception is raised.
			if(from.CompareTo(to) > 0)
			{
                // Null item names fall back to generic wording in the message, but the exception
                // itself is keyed to toItemName even when that is null.
                String message = String.Format("{0}に{1}より前の値を設定することはできません。", toItemName ?? "この項目の終了点", fromItemName ?? "開始点");
                message = AppendCallerMethodName(message);
				throw new TormetoBEMagnitudeCorrelationException(toItemName, message, tag);
			}
		}

		/// <summary>
		/// 値の大小性を検証します。(<c>Decimal</c>型)
		/// </summary>
		/// <param name="from">小とすべき値</param>
		/// <param name="to">大とすべき値</param>
		/// <param name="fromItemName">項目名(エラーメッセージで使用):<c>from</c>が大</param>
		/// <param name="toItemName">項目名(エラーメッセージで使用):<c>to</c>が小</param>
		/// <param name="tag">エラー時に設定するデータ:<c>null</c>可</param>
		/// <exception cref="TormetoBEMagnitudeCorrelationException">値の大小性のエラー</exception>
		public static void CheckMagnitudeCorrelationDecimal(Decimal from, Decimal to, string fromItemName, string toItemName, object tag)
		{
			// Same rule as the Int32 overload: equal values pass, and only from greater than to
			// fails.
			if(from.CompareTo(to) > 0)
			{
                String message = String.Format("{0}に{1}より前の値を設定することはできません。", toItemName ?? "この項目の終了点", fromItemName ?? "開始点");
                message = AppendCallerMethodName(message);
				throw new TormetoBEMagnitudeCorrelationException(toItemName, message, tag);
			}
		}

		/// <summary>
		/// 値の大小性を検証します。(<c>IntDate</c>型)
		/// </summary>
		/// <param name="dateFrom">小とすべき値</param>
		/// <param name="dateTo">大とすべき値</param>
		/// <param name="toItemName">項目名(エラーメッセージで使用):<c>dateTo</c>が大</param>
		/// <param name="fromItemName">項目名(エラーメッセージで使用):<c>dateFrom</c>が小</param>
		/// <param name="tag">エラー時に設定するデータ:<c>null</c>可</param>
		/// <exception cref="TormetoBEMagnitudeCorrelationException">値の大小性のエラー</exception>
		public static void CheckMagnitudeCorrelationDate(IntDate dateFrom, IntDate dateTo, string toItemName, string fromItemName, object tag)
		{
			// Unlike the Int32 and Decimal overloads, the item names come to-first in the
			// parameter list, so arguments must be passed in that order; equal dates pass.
			if(IntDate.Compare(dateFrom, dateTo) > 0)
			{
                String message = String.Format("{0}に{1}より前の値を設定することはできません。", toItemName ?? "終了年月日", fromItemName ?? "開始年月日");
                message = AppendCallerMethodName(message);
				throw new TormetoBEMagnitudeCorrelationException(toItemName, message, tag);
			}
		}

		/// <summary>
		/// 値の仕訳区分が会計で利用可能かのチェックをします。(<c>JournalClass</c>型)
		/// </summary>
		/// <param name="target">検証する値</param>
		/// <param name="itemName">項目名(エラーメッセージで使用):<c>null</c>可</param>
		/// <param name="tag">エラー時に設定するデータ:<c>null</c>可</param>
		/// <exception cref="TormetoBEEnumException">値の仕訳区分が会計で利用可能でなかった</exception>
		public static void CheckJournalClassZan(JournalClass target, string itemName, object tag)
		{
			// Only JournalClass.Zan is rejected; any other value passes here, which is why
			// BEZanCalcCondition pairs this with EntityValidator.CheckEnum.
			if(target == JournalClass.Zan)
			{
                String message = String.Format("{0}に設定可能な値ではありません。", itemName ?? "この項目");
                message = AppendCallerMethodName(message);
				throw new TormetoBEEnumException(itemName, message, tag);
			}
		}

		/// <summary>
		/// 値がリスト内に存在するか検証を行います。(<c>Int32</c>型)
		/// </summary>
		/// <param name="targetItem">対象値</param>
		/// <param name="intList">リスト</param>
		/// <param name="itemName">項目名(エラーメッセージで使用):<c>null</c>可</param>
		/// <param name="tag">エラー時に設定するデータ:<c>null</c>可</param>
		public static void CheckExistsIntList(Int32 targetItem, List<Int32> intList, string itemName, object tag)
		{
			// Linear scan for an equal element; an empty list never matches, so every value fails
			// against it.
			if (intList.Exists(delegate(Int32 target) { return target == targetItem; }))
			{
				return;
			}
            String message = String.Format("{0}に設定可能な値ではありません。", itemName ?? "この項目");
            message = AppendCallerMethodName(message);
            throw new TormetoBEException(itemName, message, tag);
		}

		/// <summary>
		/// 値が<see cref="FlagsAttribute"/>属性で定義した列挙型のインスタンスであることを検証する。
		/// </summary>
		/// <param name="target">検証する値</param>
		/// <param name="isRequiredItem">必須項目フラグ</param>
		/// <param name="enumType">検証値のオブジェクトタイプ( <see cref="Type.IsEnum"/> <c>true</c> かつ <see cref="FlagsAttribute"/> 属性保持)</param>
		/// <param name="itemName">項目名(エラーメッセージで使用):<c>null</c>可</param>
		/// <param name="tag">エラー時に設定するデータ:<c>null</c>可</param>
		/// <exception cref="ArgumentException">引数の指定が不正です。</exception>
		/// <exception cref="TormetoBEFlagsException">必須項目でありかつテスト対象オブジェクトの数値が<c>0</c>だった。</exception>
		/// <seealso cref="TormetoBEEnumException"/>
        /// <seealso cref="TormetoBEFlagsException"/>
		public static void CheckFlags(Object target, Boolean isRequiredItem, Type enumType, string itemName, object tag)
		{
			// The base flags check runs first and throws its own errors before the required-item
			// test is reached.
			EntityValidator.CheckFlags(target, enumType, itemName, tag);
			if (! isRequiredItem)
			{
				return;
			}
			// The cast unboxes target as Int32, so the enum's underlying type must be int; 0 means
			// no flag is set, which a required item may not have.
			if ((int)target == 0)
			{
                String message = String.Format("{0}に設定可能な値の組み合わせではありません。", itemName ?? "この項目");
                message = AppendCallerMethodName(message);
				throw new TormetoBEFlagsException(itemName, message, tag);
			}
		}

		/// <summary>
		/// 対象文字列がスペースを含んでいるかのチェックを行います。
		/// </summary>
		/// <param name="target">検証する値</param>
		/// <param name="itemName">項目名(エラーメッセージで使用):<c>null</c>可</param>
		/// <param name="tag">エラー時に設定するデータ:<c>null</c>可</param>
		/// <exception cref="ArgumentException">引数が<c>null</c>だった</exception>
		/// <exception cref="TormetoBEException">スペースを含んでいるのでエラー</exception>
		public static void CheckSpace(string target, string itemName, object tag)
		{
			// The pattern matches the leading run of non-space characters from index 0, so its
			// length equals the whole string only when no space is present. For "ab c" the match
			// is "ab", length 2 against 4, and the check fails. Only U+0020 is tested, and an
			// empty string passes.
			Regex re = new Regex("[^ ]*");
			if (re.Match(target).Length != target.Length)
			{
				// A null or empty item name is replaced only in the message text; the exception
				// still receives itemName unchanged.
				String name = itemName;
				if (String.IsNullOrEmpty(name))
				{
					name = "この項目";
				}
				throw new TormetoBEException(itemName, String.Format("{0}にスペースを入力することはできません。", name ), tag);
			}
		}
        
        /// <summary>
        /// 値がキリのいい数字かどうか(指定した桁より小さい桁を持っていないか)をチェックします。
        /// </summary>
        /// <param name="target">整数値</param>
        /// <param name="digits">小数値を持っていなければならない桁</param>
        /// <param name="itemName">項目名(エラーメッセージで使用):<c>null</c>可</param>
        /// <param name="tag">エラー時に設定するデータ:<c>null</c>可</param>
        /// <example>
        /// CheckIntegerDigits(123, 0)　のとき、"123"　のように小数点以下の値を　0　桁　として判定する
        /// CheckIntegerDigits(123, 1)　のとき、"群位が 1 桁目と数えられ小数点以下２桁目以降を持たない"　ことを判定する
        /// <c>0</c> or <c>正の整数</c> がセットされた場合実行するが負の値(小数点以下)の場合は処理を行わない
        /// </example>
        /// <remarks>
        /// ある値の単位がわからない時などの使用を想定しています。
        /// </remarks>
        public static void CheckIntegerDigits(Decimal target, int digits, string itemName, object tag)
        {
            // A negative digits value returns without testing target at all.
            if( digits < 0)
            {
                return;
            }
            // Rounds target with Tool.RoundDown at -digits places and rejects any nonzero result.
            if( Tool.RoundDown(target, -1 * digits) != 0)
            {
                String message = String.Format("{0}は整数部が{1}桁を超えて指定することはできません。", itemName, digits);
                throw new TormetoBEException(itemName, message, tag);
            }
		}
	}
}
