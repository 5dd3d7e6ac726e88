/*
 * Keeps a calendar date as one integer laid out as yyyyMMdd, with 0 meaning no date, so equality,
 * hashing and ordering all work on that integer alone. Year, month and day are cut out by
 * division, and arithmetic and formatting go through a DateTime rebuilt from those parts.
 * Formatting accepts a plain DateTime pattern or a composite string that refers to the date as
 * {0}, optionally with the Japanese era calendar. The constructors accept any value; Validate is
 * the range check.
 */
using System;
using System.Globalization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// yyyyMMdd 形式の整数で日付を保持する値です。0 は日付なし（空）を表します。
    /// </summary>
    [Serializable]
    public struct IntDate : IComparable, IComparable<IntDate>, IEquatable<IntDate>
    {
        /// <summary>扱える最小の年です。</summary>
        public const int MinYear = 1900;
        /// <summary>扱える最大の年です。</summary>
        public const int MaxYear = 2099;

        /// <summary>空の日付です。</summary>
        public static readonly IntDate Empty = new IntDate(0);
        /// <summary>空の日付です（Empty と同じ値）。</summary>
        public static readonly IntDate Zero = Empty, None = Empty, Enpty = Empty;
        /// <summary>扱える最小の日付です。</summary>
        public static readonly IntDate MinDate = new IntDate(MinYear * 10000 + 101);
        /// <summary>扱える最大の日付です。</summary>
        public static readonly IntDate MaxDate = new IntDate(MaxYear * 10000 + 1231);
        /// <summary>日付文字列の解析と書式に使う書式プロバイダーです。</summary>
        public static readonly IFormatProvider RegularFormatProvider = CultureInfo.InvariantCulture;

        /// <summary>
        /// The only state; a default-constructed struct holds 0, the empty date.
        /// </summary>
        private readonly int m_Value;

        /// <summary>yyyyMMdd 形式の整数から初期化します。</summary>
        public IntDate(int value)
        {
            // Stored as given with no check, so 20240230 passes too; call Validate on values from
            // outside.
            m_Value = value;
        }

        /// <summary>DateTime の日付部分から初期化します。</summary>
        public IntDate(DateTime value)
            : this(value.Year, value.Month, value.Day)
        {
        }

        /// <summary>年月日から初期化します。</summary>
        public IntDate(int year, int month, int day)
        {
            // Packs the parts by decimal place: (2024, 3, 5) gives 20240305. No range check is
            // made.
            m_Value = year * 10000 + month * 100 + day;
        }

        /// <summary>今日の日付を取得します。</summary>
        public static IntDate Today
        {
            get { return new IntDate(DateTime.Today); }
        }

        /// <summary>年を取得します。</summary>
        public int Year { get { return m_Value / 10000; } }
        /// <summary>月を取得します。</summary>
        public int Month { get { return m_Value / 100 % 100; } }
        /// <summary>日を取得します。</summary>
        public int Day { get { return m_Value % 100; } }
        /// <summary>空の日付かどうかを取得します。</summary>
        public bool IsEmpty() { return m_Value == 0; }

        /// <summary>yyyyMMdd の整数値を返します（空の日付は 0）。</summary>
        public int ToInt() { return m_Value; }

        /// <summary>DateTime に変換します。</summary>
        public DateTime ToDateTime()
        {
            // Rebuilds from the cut-out parts: 20240305 gives year 20240305 / 10000 = 2024, month
            // 202403 % 100 = 3, day 5. The empty value gives year, month and day 0, for which the
            // DateTime constructor throws ArgumentOutOfRangeException, so check IsEmpty first here
            // and in the Add methods.
            return new DateTime(Year, Month, Day);
        }

        /// <summary>日数を加えた日付を返します。</summary>
        public IntDate AddDays(int days)
        {
            // Going through DateTime makes month and year ends roll over: 20240228 plus 2 days
            // gives 20240301.
            return new IntDate(ToDateTime().AddDays(days));
        }

        /// <summary>月数を加えた日付を返します。</summary>
        public IntDate AddMonths(int months)
        {
            // DateTime.AddMonths clamps to the month's last day: 20240131 plus 1 month gives
            // 20240229.
            return new IntDate(ToDateTime().AddMonths(months));
        }

        /// <summary>年数を加えた日付を返します。</summary>
        public IntDate AddYears(int years)
        {
            return new IntDate(ToDateTime().AddYears(years));
        }

        /// <summary>
        /// 西暦で書式化します。format は "yyyy/MM/dd" のような日付書式か、
        /// "{0:yyyy}年{0,2:%M}月" のような複合書式です。空の日付は空文字列です。
        /// </summary>
        public string ToSeirekiString(string format)
        {
            return Format(format, CultureInfo.InvariantCulture);
        }

        /// <summary>和暦で書式化します。書式は ToSeirekiString と同じです。</summary>
        public string ToWarekiString(string format)
        {
            // A new culture is built on each call because only a writable CultureInfo lets its
            // calendar be replaced, and the default ja-JP calendar is Gregorian.
            var culture = new CultureInfo("ja-JP");
            culture.DateTimeFormat.Calendar = new JapaneseCalendar();
            return Format(format, culture);
        }

        /// <summary>暦と形を指定して表示用に書式化します。空の日付は空文字列です。</summary>
        public string ToDisplayString(KoyomiMode koyomiMode, IntDateDisplayStyle style)
        {
            // Two choices give four formats: calendar (era prefix or four-digit year) and style,
            // where Simple gives zero-padded parts with slashes and any other style gives 年月日 with
            // each part right-aligned to width 2 by spaces, so March shows as " 3".
            bool wareki = koyomiMode == KoyomiMode.Wareki;
            string format = style == IntDateDisplayStyle.Simple
                ? (wareki ? "{0:%g}{0:yy}/{0:MM}/{0:dd}" : "{0:yyyy}/{0:MM}/{0:dd}")
                : (wareki ? "{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日" : "{0:yyyy}年{0,2:%M}月{0,2:%d}日");
            // IncludeDayOfWeek builds on the 年月日 form, not the Simple one, and appends the
            // abbreviated weekday.
            if (style == IntDateDisplayStyle.IncludeDayOfWeek)
            {
                format += "({0:ddd})";
            }
            // The Gregorian branch uses ja-JP, not the invariant culture of ToSeirekiString, so
            // the weekday comes out in Japanese.
            return wareki ? ToWarekiString(format) : Format(format, new CultureInfo("ja-JP"));
        }

        private string Format(string format, IFormatProvider provider)
        {
            // Checked before ToDateTime so the empty date yields an empty string instead of
            // throwing.
            if (IsEmpty())
            {
                return string.Empty;
            }
            // A format containing "{0" is composite and goes to string.Format with the date as
            // argument 0; anything else is a DateTime pattern, so "yyyy/MM/dd" and
            // "{0:yyyy/MM/dd}" give the same text.
            return format.Contains("{0") ? string.Format(provider, format, ToDateTime()) : ToDateTime().ToString(format, provider);
        }

        /// <summary>年月の日数を返します。</summary>
        public static int DaysInMonth(int year, int month)
        {
            return DateTime.DaysInMonth(year, month);
        }

        /// <summary>うるう年かどうかを返します。</summary>
        public static bool IsLeapYear(int year)
        {
            return DateTime.IsLeapYear(year);
        }

        /// <summary>yyyyMMdd 形式の値が扱える範囲の実在する日付かどうかを返します。空の日付は正しい値です。</summary>
        public static bool Validate(int value)
        {
            if (value == 0)
            {
                return true;
            }
            int year = value / 10000, month = value / 100 % 100, day = value % 100;
            // The && chain reaches DaysInMonth only with a year and month it accepts; 20230229
            // fails because February 2023 has 28 days, and 18991231 fails on the year.
            return year >= MinYear && year <= MaxYear && month >= 1 && month <= 12 && day >= 1 && day <= DateTime.DaysInMonth(year, month);
        }

        /// <summary>日付が扱える範囲の実在する日付かどうかを返します。</summary>
        public static bool Validate(IntDate value)
        {
            return Validate(value.m_Value);
        }

        /// <summary>2 つの日付を比較します。</summary>
        public static int Compare(IntDate x, IntDate y)
        {
            // Raw integer order equals date order because yyyyMMdd puts the most significant part
            // first; the empty date, 0, sorts before every date.
            return x.m_Value.CompareTo(y.m_Value);
        }

        /// <inheritdoc/>
        public int CompareTo(IntDate other)
        {
            return m_Value.CompareTo(other.m_Value);
        }

        /// <inheritdoc/>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            if (!(obj is IntDate))
            {
                throw new ArgumentException("IntDate ではありません。", "obj");
            }
            return CompareTo((IntDate)obj);
        }

        /// <inheritdoc/>
        public bool Equals(IntDate other)
        {
            return m_Value == other.m_Value;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return obj is IntDate && Equals((IntDate)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The raw value is already unique per date, so it serves as the hash and agrees with
            // Equals.
            return m_Value;
        }

        /// <summary>yyyyMMdd 形式の文字列を返します。</summary>
        public override string ToString()
        {
            // Gives bare digits such as "20240305", and "0" for the empty date, where
            // ToString(string) gives an empty string.
            return m_Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>書式で編集した文字列を返します（DateTime の書式。空の日付は空文字）。</summary>
        public string ToString(string format)
        {
            return this.IsEmpty() ? string.Empty : this.ToDateTime().ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>DateTime に変換します（空の日付は DateTime.MinValue）。</summary>
        public static implicit operator DateTime(IntDate value) { return value.IsEmpty() ? DateTime.MinValue : value.ToDateTime(); }
        /// <summary>DateTime の日付部分から変換します。</summary>
        public static implicit operator IntDate(DateTime value) { return new IntDate(value); }
        public static explicit operator int(IntDate value) { return value.m_Value; }
        /// <summary>
        /// Wraps any integer as it is; the result is a real date only if Validate says so.
        /// </summary>
        public static explicit operator IntDate(int value) { return new IntDate(value); }
        public static bool operator ==(IntDate x, IntDate y) { return x.m_Value == y.m_Value; }
        public static bool operator !=(IntDate x, IntDate y) { return x.m_Value != y.m_Value; }
        /// <summary>数（yyyyMMdd、空は 0）と比べます。</summary>
        public static bool operator ==(IntDate x, int y) { return x.m_Value == y; }
        /// <summary>数（yyyyMMdd、空は 0）と比べます。</summary>
        public static bool operator !=(IntDate x, int y) { return x.m_Value != y; }
        /// <summary>数（yyyyMMdd、空は 0）と比べます。</summary>
        public static bool operator ==(int x, IntDate y) { return x == y.m_Value; }
        /// <summary>数（yyyyMMdd、空は 0）と比べます。</summary>
        public static bool operator !=(int x, IntDate y) { return x != y.m_Value; }
        /// <summary>
        /// Raw comparison makes the empty date less than every other date, and an int operand is
        /// read as yyyyMMdd: date &lt; 20240101 holds for any date in 2023.
        /// </summary>
        public static bool operator <(IntDate x, IntDate y) { return x.m_Value < y.m_Value; }
        public static bool operator >(IntDate x, IntDate y) { return x.m_Value > y.m_Value; }
        public static bool operator <=(IntDate x, IntDate y) { return x.m_Value <= y.m_Value; }
        public static bool operator >=(IntDate x, IntDate y) { return x.m_Value >= y.m_Value; }
        public static bool operator <(IntDate x, int y) { return x.m_Value < y; }
        public static bool operator >(IntDate x, int y) { return x.m_Value > y; }
        public static bool operator <=(IntDate x, int y) { return x.m_Value <= y; }
        public static bool operator >=(IntDate x, int y) { return x.m_Value >= y; }
        public static bool operator <(int x, IntDate y) { return x < y.m_Value; }
        public static bool operator >(int x, IntDate y) { return x > y.m_Value; }
        public static bool operator <=(int x, IntDate y) { return x <= y.m_Value; }
        public static bool operator >=(int x, IntDate y) { return x >= y.m_Value; }
    }
}
