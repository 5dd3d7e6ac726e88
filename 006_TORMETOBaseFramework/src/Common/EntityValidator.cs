/*
 * Static checks for entity values; each throws a TormetoBEException or subtype carrying the item
 * name, a Japanese message and the caller's tag. The Is… helpers return a bool instead of
 * throwing. Messages go through Name, so a missing item name reads as DefaultItemName. Width-based
 * string checks use StringTool.GetStringLength. The shorter overloads pass null for itemName and
 * tag. Date checks rely on IntDate's Empty, Validate, MinYear and MaxYear.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務エンティティの項目の妥当性を検証します。検証に失敗したときは TormetoBEException 系の例外を送出します。
    /// </summary>
    public abstract class EntityValidator
    {
        /// <summary>項目名が指定されていないときにメッセージで使う名前</summary>
        private const string DefaultItemName = "この項目";

        /// <summary>
        /// Null or empty item names become DefaultItemName only in the message; the exception still
        /// receives the original itemName.
        /// </summary>
        private static string Name(string itemName)
        {
            return String.IsNullOrEmpty(itemName) ? DefaultItemName : itemName;
        }

        /// <summary>
        /// メッセージに検証を呼び出したメソッドの名前を付けます。
        /// </summary>
        protected static string AppendCallerMethodName(string message)
        {
            // Walks the stack from the innermost frame and takes the first method not declared in
            // EntityValidator or a derived type, producing text such as
            // 'message(OrderBE.Validate)'. Frames can be missing when methods are inlined. If no
            // frame qualifies, the message is returned unchanged.
            var frames = new StackTrace().GetFrames();
            if (frames != null)
            {
                foreach (var frame in frames)
                {
                    var method = frame.GetMethod();
                    // A method with no DeclaringType makes IsAssignableFrom(null) return false, so
                    // that frame is used, with an empty type name.
                    if (method == null || typeof(EntityValidator).IsAssignableFrom(method.DeclaringType))
                    {
                        continue;
                    }
                    return String.Format("{0}({1}.{2})", message, method.DeclaringType == null ? string.Empty : method.DeclaringType.Name, method.Name);
                }
            }
            return message;
        }

        private static int GetByteLength(string target)
        {
            return StringTool.GetStringLength(target);
        }

        #region 大小

        /// <summary>値が下限以上であることを検証します。</summary>
        public static void CheckGreater<T>(T target, T min, string itemName, object tag) where T : IComparable<T>
        {
            // CompareTo below zero means target < min, so min itself passes; the lower bound is
            // inclusive.
            if (target.CompareTo(min) < 0)
            {
                throw new TormetoBERangeException(itemName, String.Format("{0}には{1}以上の値を指定してください。", Name(itemName), min), tag);
            }
        }

        /// <summary>値が下限以上であることを検証します。</summary>
        public static void CheckGreater<T>(T target, T min, string itemName) where T : IComparable<T>
        {
            CheckGreater(target, min, itemName, null);
        }

        /// <summary>値が上限以下であることを検証します。</summary>
        public static void CheckLessThan<T>(T target, T max, string itemName, object tag) where T : IComparable<T>
        {
            // The upper bound is inclusive: a target equal to max passes.
            if (target.CompareTo(max) > 0)
            {
                throw new TormetoBERangeException(itemName, String.Format("{0}には{1}以下の値を指定してください。", Name(itemName), max), tag);
            }
        }

        /// <summary>値が上限以下であることを検証します。</summary>
        public static void CheckLessThan<T>(T target, T max) where T : IComparable<T>
        {
            // This overload has no item name, so the message uses DefaultItemName and the tag is
            // null.
            CheckLessThan(target, max, null, null);
        }

        /// <summary>金額などが指定した桁より下の端数を持たないことを検証します。</summary>
        /// <param name="target">検証する値</param>
        /// <param name="decimals">許す小数点以下の桁数</param>
        public static void CheckZeroEnd(decimal target, int decimals, string itemName, object tag)
        {
            // Any change caused by rounding means there are extra digits. With decimals 2, 12.345
            // rounds to 12.34 and fails, while 12.30 equals 12.3 and passes. decimals outside 0 to
            // 28 makes decimal.Round throw.
            if (decimal.Round(target, decimals) != target)
            {
                throw new TormetoBEException(itemName, String.Format("{0}には小数点以下{1}桁を超える値を指定できません。", Name(itemName), decimals), tag);
            }
        }

        /// <summary>整数部が指定した桁数以下であることを検証します。</summary>
        public static void CheckIntegerDigits(decimal target, int digits, string itemName, object tag)
        {
            // A negative digit count turns the check off.
            if (digits < 0)
            {
                return;
            }
            // limit is 10 to the power digits. With digits 3 the limit is 1000, so 999.99 passes
            // with integer part 999 and -1000.5 fails with |−1000| ≥ 1000. digits 0 allows only
            // integer part 0, and digits above 28 overflow decimal in the loop.
            decimal limit = 1m;
            for (int i = 0; i < digits; i++)
            {
                limit *= 10m;
            }
            if (Math.Abs(decimal.Truncate(target)) >= limit)
            {
                throw new TormetoBEException(itemName, String.Format("{0}は整数部が{1}桁を超えて指定することはできません。", Name(itemName), digits), tag);
            }
        }

        #endregion

        #region null・空

        /// <summary>値が null でないことを検証します。</summary>
        public static void CheckNull(object target, string itemName, object tag)
        {
            // Boxed value types are never null here, so only null references and empty nullables
            // fail.
            if (target == null)
            {
                throw new TormetoBENullException(itemName, String.Format("{0}が設定されていません。", Name(itemName)), tag);
            }
        }

        /// <summary>値が null でないことを検証します。</summary>
        public static void CheckNull(object target)
        {
            CheckNull(target, null, null);
        }

        /// <summary>文字列が null でも空でもないことを検証します。</summary>
        public static void CheckEmpty(string target, string itemName, object tag)
        {
            if (String.IsNullOrEmpty(target))
            {
                throw new TormetoBEStringEmptyException(itemName, String.Format("{0}を入力してください。", Name(itemName)), tag);
            }
        }

        /// <summary>文字列が null でも空でもないことを検証します。</summary>
        public static void CheckEmpty(string target)
        {
            CheckEmpty(target, null, null);
        }

        /// <summary>GUID が空でないことを検証します。</summary>
        public static void CheckGuidEmpty(Guid target, string itemName, object tag)
        {
            if (target == Guid.Empty)
            {
                throw new TormetoBEException(itemName, String.Format("{0}が設定されていません。", Name(itemName)), tag);
            }
        }

        /// <summary>コレクションの要素数が範囲内であることを検証します。</summary>
        /// <param name="min">最小件数(null は下限なし)</param>
        /// <param name="max">最大件数(null は上限なし)</param>
        public static void CheckCollectionCount<T>(IEnumerable<T> target, int? min, int? max, string itemName, object tag)
        {
            // A null collection throws TormetoBENullException before counting; Count() enumerates
            // the sequence unless it is a collection with its own count.
            CheckNull(target, itemName, tag);
            int count = target.Count();
            // Both bounds are inclusive and a null bound is ignored; min 1 with max 3 accepts one
            // to three items.
            if ((min.HasValue && count < min.Value) || (max.HasValue && count > max.Value))
            {
                throw new TormetoBERangeException(itemName, String.Format("{0}の件数が正しくありません。", Name(itemName)), tag);
            }
        }

        /// <summary>コレクションの要素数が範囲内であることを検証します。</summary>
        public static void CheckCollectionCount<T>(IEnumerable<T> target, int? min, int? max)
        {
            CheckCollectionCount(target, min, max, null, null);
        }

        #endregion

        #region 列挙型

        /// <summary>列挙型に定義された値かどうかを返します。</summary>
        public static bool IsSafeEnum(object target, Type enumType)
        {
            // A null target or a type that is not an enum gives false instead of an exception.
            if (target == null || enumType == null || !enumType.IsEnum)
            {
                return false;
            }
            // A value already of the enum type is checked as it is. Enum.IsDefined accepts only
            // exact member values, so a combination such as 3 is false even when 1 and 2 are
            // defined.
            if (target.GetType() == enumType)
            {
                return Enum.IsDefined(enumType, target);
            }
            // Other values, such as a boxed int 2, are converted to the enum's underlying type
            // first. A string like 'abc' or a number outside that type's range throws from
            // Convert.ChangeType.
            return Enum.IsDefined(enumType, Convert.ChangeType(target, Enum.GetUnderlyingType(enumType)));
        }

        /// <summary>列挙型に定義された値であることを検証します。</summary>
        public static void CheckEnum(object target, Type enumType, string itemName, object tag)
        {
            // A bad enumType is reported as ArgumentException, not as a validation exception.
            if (enumType == null || !enumType.IsEnum)
            {
                throw new ArgumentException("enumType");
            }
            if (!IsSafeEnum(target, enumType))
            {
                throw new TormetoBEEnumException(itemName, String.Format("{0}に設定可能な値ではありません。", Name(itemName)), tag);
            }
        }

        /// <summary>列挙型に定義された値であることを検証します。</summary>
        public static void CheckEnum(object target, Type enumType, string itemName)
        {
            CheckEnum(target, enumType, itemName, null);
        }

        /// <summary>フラグ列挙型に定義されたフラグだけの組み合わせであることを検証します。</summary>
        public static void CheckFlags(object target, Type enumType, string itemName, object tag)
        {
            if (enumType == null || !enumType.IsEnum)
            {
                throw new ArgumentException("enumType");
            }
            CheckNull(target, itemName, tag);
            // all is the OR of every defined value. With members 0, 1 and 2 it is 3, so 3 passes
            // and 4 fails on a bit outside all.
            long all = 0;
            foreach (var value in Enum.GetValues(enumType))
            {
                all |= Convert.ToInt64(value);
            }
            // Convert.ToInt64 accepts both a boxed enum and a boxed integer; a ulong above
            // long.MaxValue makes it throw.
            long bits = Convert.ToInt64(target);
            if ((bits & ~all) != 0)
            {
                // Of the checks in this class, only this one adds the calling method's name to the
                // message.
                string message = AppendCallerMethodName(String.Format("{0}に設定可能な値の組み合わせではありません。", Name(itemName)));
                throw new TormetoBEFlagsException(itemName, message, tag);
            }
        }

        #endregion

        #region 文字列

        /// <summary>文字列の長さ(全角2、半角1)が最大以下かどうかを返します。</summary>
        public static bool IsSafeLength(string target, int maxLength, int maxUnicodeLength)
        {
            // Both limits must hold: the width counted by StringTool within maxLength, and the
            // character count within maxUnicodeLength. Null gives false.
            return target != null && GetByteLength(target) <= maxLength && target.Length <= maxUnicodeLength;
        }

        /// <summary>文字列の長さ(全角2、半角1)が最大以下であることを検証します。null は検証しません。</summary>
        public static void CheckLength(string target, int maxLength, string itemName, object tag)
        {
            if (target != null && GetByteLength(target) > maxLength)
            {
                // The full-width figure in the message is maxLength / 2 in integer division, so a
                // maxLength of 25 shows 12.
                throw new TormetoBEStringLengthException(itemName, String.Format("{0}は半角{1}文字(全角{2}文字)以内で入力してください。", Name(itemName), maxLength, maxLength / 2), tag);
            }
        }

        /// <summary>文字列の文字数が最大以下であることを検証します。null は検証しません。</summary>
        public static void CheckUnicodeLength(string target, int maxLength, string itemName, object tag)
        {
            // Length counts UTF-16 code units, so a surrogate pair counts as 2.
            if (target != null && target.Length > maxLength)
            {
                throw new TormetoBEStringLengthException(itemName, String.Format("{0}は{1}文字以内で入力してください。", Name(itemName), maxLength), tag);
            }
        }

        /// <summary>文字列の長さがちょうど指定した長さであることを検証します。</summary>
        /// <param name="allowEmpty">空文字列を許すかどうか</param>
        public static void CheckEqualLength(string target, int length, bool allowEmpty, string itemName, object tag)
        {
            // With allowEmpty, null and empty pass; without it, null always fails.
            if (allowEmpty && String.IsNullOrEmpty(target))
            {
                return;
            }
            if (target == null || GetByteLength(target) != length)
            {
                throw new TormetoBEException(itemName, String.Format("{0}は{1}桁で入力してください。", Name(itemName), length), tag);
            }
        }

        /// <summary>文字列の長さがちょうど指定した長さであることを検証します。</summary>
        public static void CheckEqualLength(string target, int length, bool allowEmpty)
        {
            CheckEqualLength(target, length, allowEmpty, null, null);
        }

        /// <summary>文字列の長さが範囲内であることを検証します。</summary>
        public static void CheckLengthRange(string target, int minLength, int maxLength, string itemName, object tag)
        {
            // Both bounds are inclusive: min 3 with max 5 accepts widths 3 to 5.
            int length = GetByteLength(target);
            if (target == null || length < minLength || length > maxLength)
            {
                throw new TormetoBEException(itemName, String.Format("{0}は{1}桁以上{2}桁以内で入力してください。", Name(itemName), minLength, maxLength), tag);
            }
        }

        /// <summary>文字列の長さが範囲内であることを検証します。</summary>
        public static void CheckLengthRange(string target, int minLength, int maxLength)
        {
            CheckLengthRange(target, minLength, maxLength, null, null);
        }

        /// <summary>文字列全体が正規表現に一致するかどうかを返します。</summary>
        public static bool IsSafeStringByRegex(string target, string pattern)
        {
            // The pattern is wrapped as ^(?:pattern)$ so that alternation binds as a whole. For
            // example, 'a|b' must match the entire text, not just its start or end. Null gives
            // false.
            return target != null && Regex.IsMatch(target, "^(?:" + pattern + ")$");
        }

        /// <summary>文字列全体が正規表現に一致することを検証します。</summary>
        public static void CheckStringByRegex(string target, string pattern, string itemName, object tag)
        {
            if (!IsSafeStringByRegex(target, pattern))
            {
                // The pattern is passed to the exception along with the message.
                throw new TormetoBEStringRegexException(itemName, String.Format("{0}に使用できない文字が含まれています。", Name(itemName)), tag, pattern);
            }
        }

        /// <summary>文字列全体が正規表現に一致することを検証します。</summary>
        public static void CheckStringByRegex(string target, string pattern)
        {
            CheckStringByRegex(target, pattern, null, null);
        }

        /// <summary>文字列が半角文字だけであることを検証します。null は検証しません。</summary>
        public static void CheckHarfCharacters(string target, string itemName, object tag)
        {
            // The text is half-width only when its width equals its length, since each full-width
            // character makes the width exceed the length.
            if (target != null && GetByteLength(target) != target.Length)
            {
                throw new TormetoBEException(itemName, String.Format("{0}には半角文字を入力してください。", Name(itemName)), tag);
            }
        }

        /// <summary>文字列が半角数字だけであることを検証します。null・空は検証しません。</summary>
        public static void CheckNumber(string target, string itemName, object tag)
        {
            // Only ASCII '0' to '9' pass; full-width digits and signs such as '-' fail.
            if (!String.IsNullOrEmpty(target) && !target.All(c => c >= '0' && c <= '9'))
            {
                throw new TormetoBEStringNumberException(itemName, String.Format("{0}には半角数字を入力してください。", Name(itemName)), tag);
            }
        }

        /// <summary>文字列が半角スペースを含まないことを検証します。</summary>
        public static void CheckSpace(string target, string itemName, object tag)
        {
            // Only the ASCII space is checked; a full-width space or a tab passes.
            if (target != null && target.IndexOf(' ') >= 0)
            {
                throw new TormetoBEException(itemName, String.Format("{0}にスペースを入力することはできません。", Name(itemName)), tag);
            }
        }

        /// <summary>電話番号(半角数字、ハイフン、括弧)であることを検証します。空は検証しません。</summary>
        public static void CheckTel(string target, string itemName, object tag)
        {
            // Any mix of digits, '-', '(' and ')' passes, such as '(03)1234-5678'; the length and
            // layout are not checked.
            if (!String.IsNullOrEmpty(target) && !IsSafeStringByRegex(target, @"[0-9\-\(\)]+"))
            {
                throw new TormetoBEException(itemName, String.Format("{0}には半角数字と「-」「(」「)」を入力してください。", Name(itemName)), tag);
            }
        }

        /// <summary>郵便番号(半角数字とハイフン)であることを検証します。空は検証しません。</summary>
        public static void CheckZip(string target, string itemName, object tag)
        {
            // Accepts seven digits with an optional hyphen after the third ('1234567',
            // '123-4567'), or three digits alone ('123').
            if (!String.IsNullOrEmpty(target) && !IsSafeStringByRegex(target, @"[0-9]{3}-?[0-9]{4}|[0-9]{3}"))
            {
                throw new TormetoBEException(itemName, String.Format("{0}の形式が正しくありません。", Name(itemName)), tag);
            }
        }

        /// <summary>全銀EDI情報に使える文字(半角英数字、半角カナ、一部の記号)だけであることを検証します。</summary>
        public static void CheckEDISafeString(string target, string itemName, object tag)
        {
            // Allows digits, uppercase A to Z, the half-width katakana range ｦ to ﾟ, space, ( ) -
            // . , / backslash and the corner brackets 「 」. Lowercase letters fail.
            if (!String.IsNullOrEmpty(target) && !IsSafeStringByRegex(target, @"[0-9A-Zｦ-ﾟ \(\)\-\.,/\\「」]*"))
            {
                throw new TormetoBEException(itemName, String.Format("{0}に使用できない文字が含まれています。", Name(itemName)), tag);
            }
        }

        /// <summary>
        /// 法人番号(13桁、先頭がチェックデジット)であることを検証します。
        /// </summary>
        /// <param name="allowEmpty">空を許すかどうか</param>
        public static void CheckCorporateMyNumber(string target, bool allowEmpty, string itemName, object tag)
        {
            if (allowEmpty && String.IsNullOrEmpty(target))
            {
                return;
            }
            // IsSafeStringByRegex fails for null, so when allowEmpty is false, null and empty both
            // get the 13-digit message.
            if (!IsSafeStringByRegex(target, "[0-9]{13}"))
            {
                throw new TormetoBEException(itemName, String.Format("{0}は13桁の数字で入力してください。", Name(itemName)), tag);
            }
            // 基礎番号12桁を下の桁から奇数桁×1、偶数桁×2で合計し、9 - (合計 mod 9) が検査用数字
            int sum = 0;
            // target[12 - i] walks leftwards over indexes 12 to 1 with weights 1, 2, 1, 2 and so
            // on; index 0 holds the check digit. For example, in '8000000000001' only the last
            // digit is non-zero, so the sum is 1 and 9 − 1 = 8 matches the first digit.
            for (int i = 0; i < 12; i++)
            {
                int digit = target[12 - i] - '0';
                sum += digit * ((i % 2 == 0) ? 1 : 2);
            }
            // 9 - (sum % 9) is always 1 to 9, so a number whose first digit is 0 never passes.
            if (target[0] - '0' != 9 - (sum % 9))
            {
                throw new TormetoBEException(itemName, String.Format("{0}が正しくありません。", Name(itemName)), tag);
            }
        }

        /// <summary>法人番号であることを検証します。</summary>
        public static void CheckCorporateMyNumber(string target, bool allowEmpty)
        {
            CheckCorporateMyNumber(target, allowEmpty, null, null);
        }

        #endregion

        #region 日付

        /// <summary>年が扱える範囲内かどうかを返します。</summary>
        public static bool IsSafeYear(int year)
        {
            // Both ends are inclusive, using IntDate.MinYear and IntDate.MaxYear.
            return IntDate.MinYear <= year && year <= IntDate.MaxYear;
        }

        /// <summary>年が扱える範囲内であることを検証します。</summary>
        /// <param name="allowEmpty">0 を許すかどうか</param>
        public static void CheckYear(int year, bool allowEmpty, string itemName, object tag)
        {
            // With allowEmpty, year 0 means not set and passes.
            if (allowEmpty && year == 0)
            {
                return;
            }
            if (!IsSafeYear(year))
            {
                throw new TormetoBERangeException(itemName, String.Format("{0}には{1}年から{2}年までの日付を指定してください。", Name(itemName), IntDate.MinYear, IntDate.MaxYear), tag);
            }
        }

        /// <summary>日付が有効で範囲内かどうかを返します。</summary>
        /// <param name="allowEmpty">空の日付を許すかどうか</param>
        public static bool IsSafeDateRange(IntDate target, IntDate min, IntDate max, bool allowEmpty)
        {
            // An empty date returns allowEmpty before Validate runs, so it is never reported as
            // invalid; other dates must be valid and within min to max, inclusive.
            if (target == IntDate.Empty)
            {
                return allowEmpty;
            }
            return IntDate.Validate(target) && min <= target && target <= max;
        }

        /// <summary>日付が有効で範囲内であることを検証します。</summary>
        public static void CheckDateRange(IntDate target, IntDate min, IntDate max, bool allowEmpty, string itemName, object tag)
        {
            if (!IsSafeDateRange(target, min, max, allowEmpty))
            {
                throw new TormetoBERangeException(itemName, String.Format("{0}に設定可能な日付ではありません。", Name(itemName)), tag);
            }
        }

        /// <summary>日付が設定されていて有効であることを検証します。</summary>
        /// <param name="allowEmpty">空の日付を許すかどうか</param>
        public static void CheckDateEmpty(IntDate target, bool allowEmpty, string itemName, object tag)
        {
            // A missing date throws TormetoBEDateEmptyException unless allowed, while an invalid
            // one throws plain TormetoBEException; no range is checked here.
            if (target == IntDate.Empty)
            {
                if (allowEmpty)
                {
                    return;
                }
                throw new TormetoBEDateEmptyException(itemName, String.Format("{0}を入力してください。", Name(itemName)), tag);
            }
            if (!IntDate.Validate(target))
            {
                throw new TormetoBEException(itemName, String.Format("{0}に正しい日付を入力してください。", Name(itemName)), tag);
            }
        }

        #endregion
    }
}
