/*
 * Models a money or number display pattern and converts between this model and a pattern string.
 * In the pattern, Z, 9 and S mark integer digits (9 goes with FillZero and S with FillSpace); ','
 * marks grouping; '.' or a space is the decimal separator; a backslash is the currency symbol; "△"
 * is the negative sign. Text before the digits is the prefix, and text after the last Z or 9 is
 * the suffix. ToFormatString builds such a string from the flags and digit counts, and
 * ToMoneyFormat parses one back. The Prefix and Suffix setters keep DisplayLength and the Prefix
 * and Suffix flags in step with the text.
 */
namespace TORMETO.OutputTools
{
    using System;

    /// <summary>
    /// 金額書式を保持するクラス
    /// </summary>
    public class MoneyFormat
    {
        /// <summary>
        /// Stands for a space inside prefix and suffix text in pattern strings, because a bare
        /// space there would be read as the decimal separator; width calculations count it as one
        /// character.
        /// </summary>
        public const string SubstituteSpace = "&nbsp";

        private string m_Prefix = string.Empty;
        private string m_Suffix = string.Empty;

        private MoneyFlags m_Flags;
        private int m_DisplayLength;
        private short m_DecimalDigit;

        /// <summary>
        /// フラグを取得または設定します。
        /// </summary>
        public MoneyFlags Flags
        {
            get { return m_Flags; }
            set { m_Flags = value; } 
        }

        /// <summary>
        /// 接頭辞を取得または設定します。
        /// </summary>
        public string Prefix
        {
            get { return m_Prefix; }
            set
            {
                // A null value is ignored entirely. An empty string clears the prefix, removes its
                // width and drops the Prefix flag.
                if (value == null)
                {
                    return;
                }

                // 文字列の長さ計算用に半角スペースを置換
                var prevPrefix = m_Prefix.Replace(SubstituteSpace, " ").Length;

                // DisplayLength moves by the change in visible width, with "&nbsp" counted as one
                // character: going from "AB" to "X&nbsp" changes nothing (2 to 2), and going from
                // "" to "AB" adds 2.
                m_Prefix = value;
                var currPrefix = m_Prefix.Replace(SubstituteSpace, " ").Length;

                // 表示幅を加算する
                m_DisplayLength += currPrefix - prevPrefix;

                if (string.IsNullOrEmpty(m_Prefix))
                {
                    m_Flags &= ~MoneyFlags.Prefix;
                }
                else
                {
                    m_Flags |= MoneyFlags.Prefix;
                }
            }
        }

        /// <summary>
        /// 接尾辞を取得または設定します。
        /// </summary>
        public string Suffix
        {
            get { return m_Suffix; }
            set
            {
                if (value == null)
                {
                    return;
                }

                // 文字列の長さ計算用に半角スペースを置換
                var prevSuffix = m_Suffix.Replace(SubstituteSpace, " ").Length;
                // Same width and flag bookkeeping as Prefix.
                m_Suffix = value;
                var currSuffix = m_Suffix.Replace(SubstituteSpace, " ").Length;

                // 表示幅を加算する
                m_DisplayLength += currSuffix - prevSuffix;

                if (string.IsNullOrEmpty(m_Suffix))
                {
                    m_Flags &= ~MoneyFlags.Suffix;
                }
                else
                {
                    m_Flags |= MoneyFlags.Suffix;
                }
            }
        }

        /// <summary>
        /// 表示幅を取得または設定します。
        /// </summary>
        /// <remarks>
        ///  金額書式のみ使用
        /// </remarks>
        public int DisplayLength
        {
            get { return m_DisplayLength; }
            // A direct assignment replaces whatever the Prefix and Suffix setters have
            // accumulated.
            set { m_DisplayLength = value; }
        }

        /// <summary>
        /// 整数部の桁数を取得または設定します。
        /// </summary>
        public short IntegerDigit
        {
            get;
            set;
        }
        /// <summary>
        /// 小数部の桁数を取得または設定します。
        /// </summary>
        public short DecimalDigit
        {
            get { return m_DecimalDigit; }
            set { m_DecimalDigit = value; }
        }

        /// <summary>
        /// MoneyFormatを書式に変換する
        /// </summary>
        /// <param name="moneyFormat">MoneyForamat。</param>
        /// <returns>書式文字列。</returns>
        public static string ToFormatString(MoneyFormat moneyFormat)
        {
            string format = string.Empty;
            // With no flag set, only DisplayLength counts: 4 gives "ZZZ9", 1 gives "9", 0 gives an
            // empty string, and a negative value also gives "9".
            if (moneyFormat.Flags == MoneyFlags.None)
            {
                Int32 displayLength = moneyFormat.m_DisplayLength;
                if (displayLength == 0)
                {
                    return string.Empty;
                }
                else
                {
                    if (1 <= displayLength)
                    {
                        format = new string('Z', displayLength - 1);
                    }

                    format += '9';
                    return format;
                }
            }

            // 接頭辞
            if ((moneyFormat.Flags & MoneyFlags.Prefix) != 0)
            {
                // Spaces are written as "&nbsp" so they are not read back as the space decimal
                // separator that ToMoneyFormat looks for.
                format += moneyFormat.Prefix.Replace(" ", MoneyFormat.SubstituteSpace);
            }

            // 通貨記号
            if ((moneyFormat.Flags & MoneyFlags.CurrencySymbol) != 0)
            {
                // This single backslash is the currency marker that ToMoneyFormat looks for and
                // that ToMoneyString outputs.
                format += "\\";
            }

            // 負の記号
            if ((moneyFormat.Flags & MoneyFlags.NegativeSignTriangle) != 0)
            {
                format += "△";
            }

            string decimalStr = string.Empty;
            // Decimal part: a space separator with DecimalNoSeparator or '.' otherwise, then
            // DecimalDigit copies of Z (with DecimalZeroInvisible) or 9. DecimalDigit 2 gives
            // ".99" or " ZZ".
            if (0 < moneyFormat.DecimalDigit)
            {
                if ((moneyFormat.Flags & MoneyFlags.DecimalNoSeparator) != 0)
                {
                    decimalStr += " ";
                }
                else
                {
                    decimalStr += ".";
                }

                if ((moneyFormat.Flags & MoneyFlags.DecimalZeroInvisible) != 0)
                {
                    decimalStr += new string('Z', moneyFormat.DecimalDigit);
                }
                else
                {
                    decimalStr += new string('9', moneyFormat.DecimalDigit);
                }
            }

            // 整数
            string intStr = string.Empty;

            int integerDigit = moneyFormat.IntegerDigit;
            // The comparison uses raw Prefix and Suffix lengths, where "&nbsp" counts as 5
            // characters, while DisplayLength counts it as 1.
            if (moneyFormat.DisplayLength <= 0 || moneyFormat.DisplayLength - moneyFormat.Prefix.Length - moneyFormat.Suffix.Length == 0)
            {
                // 表示幅、桁数(接頭辞も接尾辞もない場合は、桁数が0なとき)、が0なら、整数部の桁数は6とする
                integerDigit = 6;
            }
            if (0 < integerDigit)
            {
                if ((moneyFormat.Flags & MoneyFlags.Comma) != 0)
                {
                    // A comma follows a digit whenever the number of digits still to come is a
                    // multiple of three, so integerDigit 7 gives "Z,ZZZ,ZZZ"; three or fewer
                    // digits get no comma.
                    for (int digitIndex = 0; digitIndex < integerDigit; digitIndex++)
                    {
                        intStr += "Z";
                        if (3 < integerDigit && digitIndex != integerDigit - 1)
                        {
                            if ((integerDigit - (digitIndex + 1)) % 3 == 0)
                            {
                                intStr += ",";
                            }
                        }
                    }
                }
                else
                {
                    intStr = new string('Z', integerDigit);
                }

                // Space fill turns each Z into S and leaves the commas alone, e.g. "S,SSS,SSS"
                // before the last digit is adjusted.
                if ((moneyFormat.Flags & MoneyFlags.FillSpace) != 0)
                {
                    intStr = intStr.Replace('Z', 'S');
                    if ((moneyFormat.Flags & MoneyFlags.ZeroInvisible) != MoneyFlags.ZeroInvisible)
                    {
                        intStr = intStr.Remove(intStr.Length - 1);
                        intStr += '9';
                    }
                }
                else if ((moneyFormat.Flags & MoneyFlags.FillZero) != 0)
                {
                    // Zero fill makes every digit 9, e.g. "9,999,999".
                    intStr = intStr.Replace('Z', '9');
                }


                // 0を非表示にするがONなときは、常に最後を、'0'と表示する
                if ((moneyFormat.Flags & MoneyFlags.ZeroInvisible) != MoneyFlags.ZeroInvisible)
                {
                    // Without ZeroInvisible the final integer digit is forced to 9, so 6 digits
                    // with no other flags give "ZZZZZ9".
                    intStr = intStr.Remove(intStr.Length - 1);
                    intStr += '9';
                }
            }
            // Parts are joined as prefix, currency symbol, triangle, integer digits, decimal part,
            // suffix; ToMoneyFormat relies on this order when parsing.
            format += intStr;

            // 小数
            format += decimalStr;

            // 接尾辞
            if ((moneyFormat.Flags & MoneyFlags.Suffix) != 0)
            {
                format += moneyFormat.Suffix.Replace(" ", MoneyFormat.SubstituteSpace);
            }

            return format;
        }

        /// <summary>
        /// 指定した金額フォーマット文字列を解析して金額フォーマットオブジェクトを返します。
        /// </summary>
        /// <param name="format">金額フォーマット文字列。</param>
        /// <returns><see cref="MoneyFormat" />。</returns>
        public static MoneyFormat ToMoneyFormat(string format)
        {
            // Null or empty input yields a format with no flags and DisplayLength 0, which
            // ToFormatString turns back into an empty string.
            var moneyFormatOtherForm = new MoneyFormat();
            if (string.IsNullOrEmpty(format))
            {
                return moneyFormatOtherForm;
            }

            // The backslash and the triangle are detected anywhere in the string, including inside
            // prefix or suffix text.
            if (format.IndexOf('\\') != -1)
            {
                moneyFormatOtherForm.Flags |= MoneyFlags.CurrencySymbol;
            }

            if (format.IndexOf('△') != -1)
            {
                moneyFormatOtherForm.Flags |= MoneyFlags.NegativeSignTriangle;
            }

            int startIndex9 = format.IndexOf('9');
            int startIndexZ = format.IndexOf('Z');
            int startIndexS = format.IndexOf('S');
            // A prefix is extracted only when there is no currency symbol; when there is one,
            // Prefix stays empty.
            if ((moneyFormatOtherForm.Flags & MoneyFlags.CurrencySymbol) == 0)
            {
                // index ends up at the first Z, 9 or S, or at the full length when the string has
                // none of them.
                int index = format.Length;
                if (0 <= startIndex9)
                {
                    index = Math.Min(index, startIndex9);

                }

                if (0 <= startIndexZ)
                {
                    index = Math.Min(index, startIndexZ);
                }

                if (0 <= startIndexS)
                {
                    index = Math.Min(index, startIndexS);
                }

                // 数字の直前に△があるので、1文字分を戻す。
                if (moneyFormatOtherForm.Flags == MoneyFlags.NegativeSignTriangle)
                {
                    // At this point NegativeSignTriangle is the only flag that can be set, so the
                    // equality test means a triangle is present. The triangle is taken to sit just
                    // before the first digit: "AB△ZZ9" has its first digit at 3 and yields the
                    // prefix "AB".
                    index--;
                }

                if (0 < index)
                {
                    moneyFormatOtherForm.Flags |= MoneyFlags.Prefix;
                    // Assigning through the setter adds the prefix width to DisplayLength and sets
                    // the flag; the second assignment only changes "&nbsp" to a space and adjusts
                    // the width by the difference. DisplayLength is overwritten near the end in
                    // any case.
                    moneyFormatOtherForm.Prefix = format.Substring(0, index);
                    moneyFormatOtherForm.Prefix = moneyFormatOtherForm.Prefix.Replace(SubstituteSpace, " ");
                }
            }

            // Any S anywhere turns on space fill.
            if (0 <= startIndexS)
            {
                moneyFormatOtherForm.Flags |= MoneyFlags.FillSpace;
            }

            // The suffix starts after the last Z or 9; S is not considered. "ZZ9pts" gives end 3
            // and suffix "pts". With neither character present, end is 0 and the whole string
            // becomes the suffix.
            int end = Math.Max(format.LastIndexOf('Z'), format.LastIndexOf('9')) + 1;
            int suffixLength = format.Length - end;
            if (0 < suffixLength)
            {
                moneyFormatOtherForm.Flags |= MoneyFlags.Suffix;
                moneyFormatOtherForm.Suffix = format.Substring(end, suffixLength);
                moneyFormatOtherForm.Suffix = moneyFormatOtherForm.Suffix.Replace(SubstituteSpace, " ");
            }

            if (format.IndexOf(',') != -1)
            {
                moneyFormatOtherForm.Flags |= MoneyFlags.Comma;
            }

            // 小数区切り文字
            int decimalSymbolIndex = format.IndexOf(' ');
            // A space anywhere in the pattern is taken as the decimal separator, which is why
            // prefix and suffix spaces are stored as "&nbsp". The code looks for '.' only when
            // there is no space.
            if (decimalSymbolIndex != -1)
            {
                moneyFormatOtherForm.Flags |= MoneyFlags.DecimalNoSeparator;
            }
            else
            {
                decimalSymbolIndex = format.IndexOf('.');
            }

            // With no separator, ZeroInvisible is set when the last integer digit is Z: "ZZZ" sets
            // it and "ZZ9" does not.
            if (decimalSymbolIndex == -1)
            {
                // 小数なし。小数部以外の0を表示しない。
                if (0 <= format.Length - suffixLength - 1 && format[format.Length - suffixLength - 1] == 'Z')
                {
                    moneyFormatOtherForm.Flags |= MoneyFlags.ZeroInvisible;
                }
            }
            else
            {
                // 小数あり
                moneyFormatOtherForm.Flags |= MoneyFlags.Decimal;
                // Worked example "Z,ZZ9.99": the separator is at 5, the length is 8 and there is
                // no suffix, so DecimalDigit = 8 - 1 - 5 - 0 = 2. The '9' before the separator
                // leaves ZeroInvisible off, and the final '9' leaves DecimalZeroInvisible off.
                if (format[decimalSymbolIndex - 1] == 'Z')
                {
                    // 小数を考慮しての整数小数の境目
                    moneyFormatOtherForm.Flags |= MoneyFlags.ZeroInvisible;
                }

                if (0 <= format.Length - suffixLength - 1 && format[format.Length - suffixLength - 1] == 'Z')
                {
                    // 小数部0非表示
                    moneyFormatOtherForm.Flags |= MoneyFlags.DecimalZeroInvisible;
                }

                // 小数点以下の桁数を計算する
                moneyFormatOtherForm.DecimalDigit = (short)(format.Length - 1 - decimalSymbolIndex - suffixLength);
            }

            // 整数部の桁数を計算する
            int intStrLength = format.Length - suffixLength - moneyFormatOtherForm.DecimalDigit;
            // Continuing "Z,ZZ9.99": 8 - 0 - 2 = 6, minus 1 for the separator gives 5, which is
            // the span "Z,ZZ9"; 4 digit characters are counted in it.
            if (decimalSymbolIndex != -1)
            {
                intStrLength--;
            }

            // The prefix length is cut from the front of the span; a currency symbol or triangle
            // left in it is simply not counted as a digit.
            if (0 < intStrLength)
            {
                // 接頭辞を除く
                var intStr = format.Substring(moneyFormatOtherForm.Prefix.Length, intStrLength - moneyFormatOtherForm.Prefix.Length);

                // 桁を表す文字を数えていく
                short digitCount = 0;
                foreach (char charEnt in intStr)
                {
                    switch (charEnt)
                    {
                        case '9':
                        case 'Z':
                        case 'S':
                            digitCount++;
                            break;
                    }
                }

                moneyFormatOtherForm.IntegerDigit = digitCount;
            }

            // FillZero is set by two adjacent 9s anywhere in the integer span, so "ZZ99" sets it
            // while "ZZ9" does not.
            if (format.Substring(0, intStrLength).Contains("99"))
            {
                // 整数部に"99"が隣接しているとき
                moneyFormatOtherForm.Flags |= MoneyFlags.FillZero;
            }

            // DisplayLength is recomputed from the whole pattern, overriding what the setters
            // added, with "&nbsp" counted as one character; "Z,ZZ9.99" gives 8.
            int displayLength = format.Length;
            if ((moneyFormatOtherForm.Flags & MoneyFlags.Prefix) != 0 || (moneyFormatOtherForm.Flags & MoneyFlags.Suffix) != 0)
            {
                // 文字列の計算用に半角スペースを置換
                displayLength = format.Replace(SubstituteSpace, " ").Length;
            }
            moneyFormatOtherForm.DisplayLength = displayLength;

            // 小数区切りに空白を指定したときに、表示する幅は１小さくなる。
            if ((moneyFormatOtherForm.Flags & MoneyFlags.Decimal) != 0 && (moneyFormatOtherForm.Flags & MoneyFlags.DecimalNoSeparator) != 0)
            {
                // For example, "ZZ9 99" has length 6 and ends with DisplayLength 5.
                moneyFormatOtherForm.DisplayLength -= 1;
            }

            return moneyFormatOtherForm;
        }
    }
}
