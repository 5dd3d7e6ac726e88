/*
 * Turns values into fixed-width text for output. It trims strings that are too wide, builds the
 * "*" lock and "#" overflow placeholders, formats decimals according to a MoneyFormat, and formats
 * dates from a '|'-separated pattern. LockString and OverflowString parse a money pattern with
 * MoneyFormat.ToMoneyFormat, let LimitStringFromFormat build the largest all-9 value that fits the
 * length, and render it through ToMoneyString, so the placeholder gets the same grouping, symbols
 * and decimal layout as a real value. Width is measured with StringTool.GetStringWidth, and
 * numeric and time trimming measure it by Shift_JIS byte count.
 */
namespace TORMETO.OutputTools
{
    using System;
    using System.Globalization;
    using System.Text;

    using TORMETO.BaseFramework;

    /// <summary>
    /// 文字列の変換をするクラス
    /// </summary>
    public class StringConverter
    {
        internal const int SurrogateCharLength = 2;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private StringConverter()
        {
        }

        /// <summary>
        /// 引数の数値書式(数値、金額、日付、時刻)の長さのエラーの文字列が渡っていたら、
        /// 指定した長さ、Extenderに実装しているアラインメント方法に応じて文字列を変換する。
        /// (数値書式でもアラインメントはする)
        /// </summary>
        /// <param name="s">変換前の文字列</param>
        /// <param name="length">使用できる幅</param>
        /// <param name="dataType">変換する書式</param>
        /// <param name="alignment">文字列の変換方向</param>
        /// <returns>変換した文字列</returns>
        public static string RemoveLimitOverString(string s, int length, DataType dataType, TormetoStringAlignment alignment)
        {
            // In the numeric and time loops the Shift_JIS byte count serves as width: one per
            // single-byte character and two per double-byte character.
            Encoding en = Encoding.GetEncoding("Shift_JIS");

            int stringLength = StringTool.GetStringWidth(s);
            if (stringLength <= length)
            {
                // 指定した長さ以下であれば何もしない
                return s;
            }

            string retStr = s;

            switch (dataType)
            {
                case DataType.Money:
                case DataType.Number:
                    // Numbers lose leading characters so that the lowest digits survive, and a
                    // separator left at the front is removed as well. With length 5, "1,234,567"
                    // becomes "234,567" (the leading comma goes with the "1"), then "34,567", and
                    // finally "4,567" at 5 bytes.
                    while (length < en.GetByteCount(retStr))
                    {
                        // 先頭文字を削除
                        retStr = retStr.Remove(0, 1);
                        // The loop also stops once the string is empty, so a length of 0 or less
                        // gives an empty result.
                        if (retStr.Length == 0)
                        {
                            break;
                        }

                        if (retStr[0] == ',' || retStr[0] == '.')
                        {
                            retStr = retStr.Remove(0, 1);
                        }
                    }

                    break;

                // Times are trimmed from the front in the same way, without the separator rule.
                case DataType.Time:
                    while (length < en.GetByteCount(retStr))
                    {
                        // 先頭文字を削除
                        retStr = retStr.Remove(0, 1);
                        if (retStr.Length == 0)
                        {
                            break;
                        }
                    }

                    break;
                default:
                    // Other types are cut by display width: far alignments keep the end of the
                    // text, and all other alignments keep the start.
                    if (alignment == TormetoStringAlignment.Far
                     || alignment == TormetoStringAlignment.VerticalFar)
                    {
                        retStr = GetEndSubString(s, stringLength, length);
                    }
                    else
                    {
                        retStr = GetStartSubString(s, length);
                    }

                    break;
            }

            return retStr;
        }

        /// <summary>
        /// 規定の長さに文字列を切る処理
        /// </summary>
        /// <param name="str">切り出す文字列</param>
        /// <param name="length">取り出す長さ</param>
        /// <returns>切り出した文字列</returns>
        public static string GetStartSubString(string str, int length)
        {
            if (str == null)
            {
                throw new ArgumentNullException("str", "引数 str に null を指定することはできません。");
            }

            StringBuilder sb = new StringBuilder();
            TextElementEnumerator te = StringInfo.GetTextElementEnumerator(str);
            string s;
            int len = 0;
            // The loop walks text elements, so a surrogate pair or a base character with combining
            // marks is kept or dropped as a whole. It stops at the first element that would push
            // the width past length, so "abcde" with length 3 gives "abc". A two-wide element
            // crossing the limit is dropped, which can leave the result one narrower than length.
            while (te.MoveNext())
            {
                s = te.Current.ToString();
                len += StringTool.GetStringWidth(s);

                if (length < len)
                {
                    break;
                }

                sb.Append(s);
            }

            return sb.ToString();
        }

        /// <summary>
        /// 規定の長さに文字列を切る処理
        /// </summary>
        /// <param name="str">切り出す文字列</param>
        /// <param name="stringLength">文字列全体の幅</param>
        /// <param name="length">取り出す長さ</param>
        /// <returns>切り出した文字列</returns>
        private static string GetEndSubString(string str, int stringLength, int length)
        {
            if (str == null)
            {
                throw new ArgumentNullException("str", "引数 str に null を指定することはできません。");
            }

            StringBuilder sb = new StringBuilder();
            TextElementEnumerator te = StringInfo.GetTextElementEnumerator(str);
            string s = string.Empty;
            int len = 0;
            // overLength is the width that must be dropped from the front: "abcdef" (width 6) with
            // length 4 gives 2, and the loop keeps "cdef".
            int overLength = stringLength - length;
            while (te.MoveNext())
            {
                s = te.Current.ToString();

                // An element is kept once the width before it has reached overLength. A two-wide
                // element that starts one short of that point is dropped whole, so the result can
                // be narrower than length.
                if (overLength <= len)
                {
                    sb.Append(s);
                }

                len += StringTool.GetStringWidth(s);
            }

            return sb.ToString();
        }

        /// <summary>
        /// ロック文字の文字列を作成し、返す
        /// </summary>
        /// <param name="format">数値書式。</param>
        /// <param name="length">長さ。</param>
        /// <param name="dataType">データタイプ。</param>
        /// <returns>ロック文字。</returns>
        public static string LockString(string format, short length, DataType dataType)
        {
            string lockString = string.Empty;

            if (dataType == DataType.Money || dataType == DataType.Number)
            {
                // Every '9' in the rendered maximum, whether a digit or inside a prefix or suffix,
                // becomes '*'. Grouping, symbols and the other text stay as rendered.
                lockString = LimitStringFromFormat(MoneyFormat.ToMoneyFormat(format), length).Replace('9', '*');
            }
            else
            {
                // Other data types get length asterisks.
                lockString = lockString.PadRight(length, '*');
            }

            return lockString;
        }

        /// <summary>
        /// エラー文字の文字列を作成し、返す
        /// </summary>
        /// <param name="format">数値書式。</param>
        /// <param name="length">長さ。</param>
        /// <param name="dataType">データタイプ。</param>
        /// <returns>オーバーフロー文字。</returns>
        public static string OverflowString(string format, short length, DataType dataType)
        {
            var errorString = string.Empty;

            if (dataType == DataType.Money || dataType == DataType.Number)
            {
                var moneyFormat = MoneyFormat.ToMoneyFormat(format);

                var savePrefix = moneyFormat.Prefix;
                var saveSuffix = moneyFormat.Suffix;
                // These setters clear the Prefix and Suffix flags and take their width off
                // DisplayLength, so the limit string is rendered without them before its length is
                // turned into '#'.
                moneyFormat.Prefix = string.Empty;
                moneyFormat.Suffix = string.Empty;
                var limitString = LimitStringFromFormat(moneyFormat, length);
                // errorString is still empty here, so this yields only '#', one per character of
                // the rendered limit; a rendered "99,999" gives "######".
                limitString = errorString.PadRight(limitString.Length, '#');
                // The saved prefix and suffix are put back around the '#' run. They hold spaces,
                // not "&nbsp", because ToMoneyFormat already replaced it.
                errorString = savePrefix + limitString + saveSuffix;
            }
            else
            {
                errorString = errorString.PadRight((int)length, '#');
            }

            return errorString;
        }

        /// <summary>
        /// 金額書式で返す
        /// </summary>
        /// <param name="format">金額フォーマット。</param>
        /// <param name="money">金額。</param>
        /// <returns>金額書式の文字列。</returns>
        public static string ToMoneyString(MoneyFormat format, decimal money)
        {
            var retValue = string.Empty;

            if (format.Flags == MoneyFlags.None)
            {
                // With no flags the value is printed as a plain rounded integer, e.g. 12.4 gives
                // "12", and DisplayLength is ignored.
                return money.ToString("F0");
            }
            else
            {
                if ((format.Flags & MoneyFlags.ZeroInvisible) != 0)
                {
                    // Zero with ZeroInvisible returns empty before the prefix and suffix are
                    // added, so nothing at all is shown.
                    if (money == 0)
                    {
                        return string.Empty;
                    }
                }
            }

            // NumberFormatのCurrencyPattern=0は"(\100)"だが、フォーマット書式として"○\9"はない
            var nfi = new NumberFormatInfo();
            nfi.CurrencySymbol = string.Empty;
            // Pattern 2 places the currency symbol, then the negative sign, then the number, e.g.
            // "\-1,234". The fresh NumberFormatInfo supplies ',' grouping every three digits and
            // '.' as the decimal point.
            nfi.CurrencyNegativePattern = 2;
            // The amount is rounded or padded to DecimalDigit places, so with 2, 1.5 becomes
            // "1.50".
            nfi.CurrencyDecimalDigits = format.DecimalDigit;

            if ((format.Flags & MoneyFlags.CurrencySymbol) != 0)
            {
                nfi.CurrencySymbol = "\\";
            }
            else
            {
                nfi.CurrencySymbol = string.Empty;
            }

            if ((format.Flags & MoneyFlags.NegativeSignTriangle) != 0)
            {
                // The triangle replaces '-', so a negative amount reads "\△1,234" with a currency
                // symbol, or "△1,234" without one.
                nfi.NegativeSign = "△";
            }

            retValue += string.Format(nfi, "{0:C}", money);

            // Grouping commas are removed when the Comma flag is off.
            if ((format.Flags & MoneyFlags.Comma) == 0)
            {
                // 3桁区切りをしない
                retValue = retValue.Replace(",", string.Empty);
            }

            if (0 < format.DecimalDigit)
            {
                // Trailing zeros are trimmed, then a bare '.': "1.50" becomes "1.5" and "10.00"
                // becomes "10". The '.' stops the trim before it reaches integer zeros.
                if ((format.Flags & MoneyFlags.DecimalZeroInvisible) != 0)
                {
                    // 小数部の0を非表示にする
                    retValue = retValue.TrimEnd(new char[] { '0' });
                    retValue = retValue.TrimEnd(new char[] { '.' });
                }
            }

            if (0 < format.DecimalDigit)
            {
                // The point is deleted and the fraction follows the integer directly, so "1.50"
                // becomes "150".
                if ((format.Flags & MoneyFlags.DecimalNoSeparator) != 0)
                {
                    // 小数区切り文字を非表示にする
                    int decimalAreaIndex = retValue.IndexOf('.');
                    if (decimalAreaIndex != -1)
                    {
                        retValue = retValue.Remove(decimalAreaIndex, 1);
                    }
                }
            }

            // Padding happens only when flag bit 0x10 or 0x20 is set and DisplayLength is
            // non-zero. Below, bit 0x10 selects spaces, and otherwise zeros are used.
            bool fillSpace = ((int)format.Flags & 0x10) > 0 || ((int)format.Flags & 0x20) > 0;
            if (format.DisplayLength != 0 && fillSpace)
            {
                // The width counts raw Prefix and Suffix lengths even though these are attached
                // only at the end. A string already at or over DisplayLength is left alone.
                int displayLength = retValue.Length;
                if ((format.Flags & MoneyFlags.Prefix) != 0)
                {
                    displayLength += format.Prefix.Length;
                }

                if ((format.Flags & MoneyFlags.Suffix) != 0)
                {
                    displayLength += format.Suffix.Length;
                }

                if (displayLength < format.DisplayLength)
                {
                    int tempInsertIndex = 0;
                    // The fill goes after the triangle. For a non-negative amount one space is
                    // added first to take the triangle's place, and the pad count below includes
                    // it.
                    if ((format.Flags & MoneyFlags.NegativeSignTriangle) != 0)
                    {
                        // ▲に文字を挿入しない
                        if (0 <= money)
                        {
                            // With space fill, DisplayLength 8 and a non-negative "1,234", this
                            // space brings the width to 6, and two more go in at index 1, giving "
                            // 1,234".
                            retValue = retValue.Insert(0, new string(' ', 1));
                            displayLength += 1;
                        }

                        tempInsertIndex += nfi.NegativeSign.Length;
                    }

                    // 空白でのフォーマットを指定されているとき
                    if (0 < ((int)format.Flags & 0x10))
                    {
                        retValue = retValue.Insert(tempInsertIndex, new string(' ', format.DisplayLength - displayLength));
                    }
                    else
                    {
                        // Zeros go after the currency symbol and the minus sign.
                        tempInsertIndex += nfi.CurrencySymbol.Length;
                        // Without the triangle, a leading currency symbol and '-' are skipped too,
                        // so "\-12" with DisplayLength 6 becomes "\-0012". With the triangle, the
                        // index is the sign width plus the symbol width, which falls after "\△" or
                        // after the inserted space and "\".
                        if ((format.Flags & MoneyFlags.NegativeSignTriangle) == 0
                            && retValue.StartsWith(nfi.CurrencySymbol + nfi.NegativeSign, StringComparison.Ordinal))
                        {
                            tempInsertIndex += nfi.NegativeSign.Length;
                        }

                        // new string('0', n) gives n zeros, and none when n is 0.
                        retValue = retValue.Insert(tempInsertIndex, new string('0', format.DisplayLength - displayLength));
                    }
                }
            }

            // 接頭辞
            if ((format.Flags & MoneyFlags.Prefix) != 0)
            {
                // Prefix and suffix are attached last, outside any padding.
                retValue = format.Prefix + retValue;
            }

            // 接尾辞
            if ((format.Flags & MoneyFlags.Suffix) != 0)
            {
                retValue += format.Suffix;
            }

            return retValue;
        }

        /// <summary>
        /// 日付書式で返す
        /// </summary>
        /// <param name="format">月日のセパレータ文字列。</param>
        /// <param name="calendar">和暦西暦。</param>
        /// <param name="date">整数型日付。</param>
        /// <returns>日付書式フォーマット。</returns>
        public static string ToDateString(string format, KoyomiMode calendar, IntDate date)
        {
            var retValue = string.Empty;

            if (string.IsNullOrEmpty(format))
            {
                return string.Empty;
            }

            if (date.IsEmpty())
            {
                return string.Empty;
            }

            // Element 0 is the western pattern, 1 the era pattern, 2 text placed in front, 3 text
            // placed behind, and 4 may be "AD" or "JPN". Fewer than two elements give an empty
            // string.
            string[] eachElement = format.Split('|');
            int arrayLength = eachElement.Length;
            if (arrayLength < 2)
            {
                return string.Empty;
            }

            if (2 < arrayLength)
            {
                retValue += eachElement[2];
            }

            string koyomiFormat = string.Empty;

            // A calendar value of 0, the value that "AD" forces below, picks element 0; any other
            // value picks element 1.
            if (calendar == 0)
            {
                koyomiFormat = eachElement[0];
            }
            else
            {
                koyomiFormat = eachElement[1];
            }

            if (4 < arrayLength)
            {
                // A fifth element of "AD" or "JPN" overrides the calendar argument; any other text
                // leaves it as passed.
                if (eachElement[4] == "AD")
                {
                    calendar = 0;
                    koyomiFormat = eachElement[0];
                }
                else if (eachElement[4] == "JPN")
                {
                    calendar = KoyomiMode.Wareki;
                    koyomiFormat = eachElement[1];
                }
            }

            // The markers "2y", "2M" and "2d" anywhere in the chosen pattern switch on the
            // rewriting of year, month and day tokens into "{0...}" composite-format items.
            // Without any marker, element 0 is passed on as written, whatever the calendar.
            bool is2yenpreset = koyomiFormat.IndexOf("2y") != -1;
            bool is2Mpreset = koyomiFormat.IndexOf("2M") != -1;
            bool is2dpreset = koyomiFormat.IndexOf("2d") != -1;
            if (is2yenpreset || is2Mpreset || is2dpreset)
            {
                if (calendar == 0)
                {
                    // For the western calendar "2y" takes precedence over "yyyy", which takes
                    // precedence over "yy".
                    if (is2yenpreset)
                    {
                        // 2桁年で出力。例 2003年→03年
                        koyomiFormat = koyomiFormat.Replace("2y", "{0,2:%y}");
                    }
                    else if (koyomiFormat.Contains("yyyy"))
                    {
                        koyomiFormat = koyomiFormat.Replace("yyyy", "{0:yyyy}");
                    }
                    else if (koyomiFormat.Contains("yy"))
                    {
                        koyomiFormat = koyomiFormat.Replace("yy", "{0:yy}");
                    }
                }
                else
                {
                    // For the era calendar "gg" becomes the era item, and "yyyy" or "2y" becomes a
                    // year item with alignment 2.
                    if (koyomiFormat.Contains("gg"))
                    {
                        koyomiFormat = koyomiFormat.Replace("gg", "{0:%g}");
                    }

                    if (koyomiFormat.Contains("yyyy"))
                    {
                        koyomiFormat = koyomiFormat.Replace("yyyy", "{0,2:%y}");
                        // 年での2桁も通す
                    }
                    else if (koyomiFormat.Contains("2y"))
                    {
                        koyomiFormat = koyomiFormat.Replace("2y", "{0,2:%y}");
                    }
                }

                // Month and day follow the same precedence: the 2-marker first, then the doubled
                // letter, then the single letter. The single-letter branch rewrites every
                // occurrence.
                if (is2Mpreset)
                {
                    // 2桁月で出力。例 2月→02月
                    koyomiFormat = koyomiFormat.Replace("2M", "{0,2:%M}");
                }
                else if (koyomiFormat.Contains("MM"))
                {
                    koyomiFormat = koyomiFormat.Replace("MM", "{0,2:MM}");
                }
                else if (koyomiFormat.Contains("M"))
                {
                    koyomiFormat = koyomiFormat.Replace("M", "{0,1:%M}");
                }

                if (is2dpreset)
                {
                    // 2桁日で出力。例 5日→05日
                    koyomiFormat = koyomiFormat.Replace("2d", "{0,2:%d}");
                }
                else if (koyomiFormat.Contains("dd"))
                {
                    koyomiFormat = koyomiFormat.Replace("dd", "{0,2:dd}");
                }
                else if (koyomiFormat.Contains("d"))
                {
                    koyomiFormat = koyomiFormat.Replace("d", "{0,1:%d}");
                }

                // The rewritten pattern goes to IntDate.ToSeirekiString, after element 2 has
                // already been put in front.
                retValue += date.ToSeirekiString(koyomiFormat);
            }
            else
            {
                retValue += date.ToSeirekiString(eachElement[0]);
            }

            if (3 < arrayLength)
            {
                // The trailing text from element 3 is added only when that element exists.
                retValue += eachElement[3];
            }

            return retValue;
        }

        /// <summary>
        /// 金額フォーマットから変換して返す
        /// </summary>
        /// <param name="moneyFormat">金額フォーマット。</param>
        /// <param name="length">長さ。</param>
        /// <returns>文字列。</returns>
        private static string LimitStringFromFormat(MoneyFormat moneyFormat, short length)
        {
            // Builds the largest all-9 number that fits length characters: with the Decimal flag
            // and DecimalDigit 2, length 7 gives "9999.99". When the fraction leaves no room for
            // the integer part, e.g. at length 3, it falls back to "999" with no point.
            var limitStr = string.Empty;
            if ((moneyFormat.Flags & MoneyFlags.Decimal) == MoneyFlags.Decimal && moneyFormat.DecimalDigit > 0)
            {
                var integerDigit = length - (moneyFormat.DecimalDigit + 1);
                if (integerDigit > 0)
                {
                    limitStr = limitStr.PadRight(integerDigit, '9');
                    limitStr += ".";
                    limitStr += new string('9', moneyFormat.DecimalDigit);
                }
                else
                {
                    limitStr = limitStr.PadRight(length, '9');
                }
            }
            else
            {
                limitStr = limitStr.PadRight(length, '9');
            }

            // The number is rendered through ToMoneyString with the same format, so grouping,
            // symbols, padding and any prefix and suffix are applied. Once commas or symbols are
            // added, the result can be longer than length.
            return ToMoneyString(moneyFormat, decimal.Parse(limitStr));
        }
    }
}
