/*
 * Stores a time as a single hhmm integer and formats the hours and minutes by splitting that
 * number.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 時・分の時刻（在庫の計算をした時刻など。hhmm の数で持ちます）です。
    /// </summary>
    [Serializable]
    public struct HourMinute
    {
        private readonly int m_Value;

        /// <summary>hhmm の数から作ります。</summary>
        public HourMinute(int value)
        {
            this.m_Value = value;
        }

        /// <summary>時（{0}）と分（{1}）を書式に入れた文字列にします（例 "{0:00}:{1:00}"）。</summary>
        public string ToString(string format)
        {
            // Integer division and remainder split the value: 1435 gives 14 and 35, so the format
            // "{0:00}:{1:00}" yields 14:35.
            return string.Format(format, this.m_Value / 100, this.m_Value % 100);
        }
    }
}
