/*
 * Wraps a DateTime cut to midnight and writes it as yyyy-MM-dd in the invariant culture. A default
 * instance holds DateTime's minimum value and writes "0001-01-01".
 */
using System;
using System.Globalization;

namespace TORMETO.EBTool
{
    /// <summary>
    /// 金融EDI（ISO 20022）の電文に書く日付（ISODate、yyyy-MM-dd）です。時刻は持ちません。
    /// </summary>
    [Serializable]
    public struct FinancialEdiDate
    {
        /// <summary>電文の日付の書式</summary>
        public const string Format = "yyyy-MM-dd";

        /// <summary>
        /// 日時の日付の部分で初期化します。
        /// </summary>
        public FinancialEdiDate(DateTime date)
        {
            // The time part is dropped here, so later comparisons and output ignore it.
            this.Date = date.Date;
        }

        /// <summary>日付</summary>
        public DateTime Date { get; }

        /// <summary>電文の書式（yyyy-MM-dd）にします。</summary>
        public override string ToString()
        {
            // The invariant culture keeps Gregorian digits and hyphens, whatever the thread
            // culture.
            return this.Date.ToString(Format, CultureInfo.InvariantCulture);
        }
    }
}
