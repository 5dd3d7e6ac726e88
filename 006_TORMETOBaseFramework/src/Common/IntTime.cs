/*
 * Packs a time of day into one int as hour*10000 + minute*100 + second and reads the parts back by
 * division and remainder. Ordering, equality and hashing all work on that raw int, so they match
 * chronological order only while minutes and seconds stay below 100. Default(IntTime) is 0,
 * midnight.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 時刻を HHMMSS 形式の整数で表します（例: 13時05分09秒 は 130509）。
    /// </summary>
    [Serializable]
    public struct IntTime : IComparable<IntTime>, IEquatable<IntTime>
    {
        private readonly int m_Value;

        public IntTime(int value)
        {
            m_Value = value;
        }

        public IntTime(int hour, int minute, int second)
        {
            // For (13, 5, 9): 130000 + 500 + 9 = 130509.
            m_Value = hour * 10000 + minute * 100 + second;
        }

        public int Hour { get { return m_Value / 10000; } }
        /// <summary>
        /// For 130509: 130509 / 100 = 1305, and 1305 % 100 = 5.
        /// </summary>
        public int Minute { get { return m_Value / 100 % 100; } }
        public int Second { get { return m_Value % 100; } }

        public static explicit operator int(IntTime value)
        {
            return value.m_Value;
        }

        public static explicit operator IntTime(int value)
        {
            return new IntTime(value);
        }

        public int CompareTo(IntTime other)
        {
            return m_Value.CompareTo(other.m_Value);
        }

        public bool Equals(IntTime other)
        {
            return m_Value == other.m_Value;
        }

        public override bool Equals(object obj)
        {
            return obj is IntTime && Equals((IntTime)obj);
        }

        public override int GetHashCode()
        {
            // The packed value itself serves as the hash, consistent with Equals comparing it.
            return m_Value;
        }

        /// <summary>"HH:mm:ss" 形式の文字列。</summary>
        public override string ToString()
        {
            return ToString("HH:mm:ss");
        }

        /// <summary>DateTime の書式で時刻部分を文字列にします。</summary>
        public string ToString(string format)
        {
            // Adds the parts as a TimeSpan to DateTime.MinValue so that DateTime format patterns
            // can render them; date specifiers would show the MinValue date.
            return DateTime.MinValue.Add(new TimeSpan(Hour, Minute, Second)).ToString(format);
        }
    }
}
